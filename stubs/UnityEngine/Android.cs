// Stand-in for the device side of Unity's Android bridge (UnityEngine.AndroidJavaClass,
// AndroidJavaObject): there is no phone here, so each call on a Java object is printed and recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made on the device, oldest first.</summary>
        public static readonly List<string> calls = new List<string>();
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) => Record(className + "." + methodName + "(" + string.Join(", ", args) + ")");

        protected static void Record(string call)
        {
            calls.Add(call);
            Console.WriteLine("[device] " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>A static field of the class; an object field is a handle on that object.</summary>
        public T GetStatic<T>(string fieldName)
        {
            Record(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
