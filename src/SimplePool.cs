using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps items for reuse. Pop gives a pooled item or a new copy of the blueprint; Push takes it back.
/// By default a copy is made with Instantiate and a GameObject is hidden while it is pooled.
/// </summary>
public class SimplePool<T> where T : Object
{
    private readonly Stack<T> havuz = new Stack<T>();
    private readonly T blueprint;
    private readonly Func<T, T> create;
    private readonly Action<T> onPush;
    private readonly Action<T> onPop;

    public SimplePool(T blueprint, Func<T, T> create = null, Action<T> onPush = null, Action<T> onPop = null)
    {
        this.blueprint = blueprint;
        this.create = create ?? (ornek => Object.Instantiate(ornek));
        this.onPush = onPush ?? (item => Goster(item, false));
        this.onPop = onPop ?? (item => Goster(item, true));
    }

    public T Pop()
    {
        T item = havuz.Count > 0 ? havuz.Pop() : create(blueprint);
        onPop(item);
        return item;
    }

    public void Push(T item)
    {
        havuz.Push(item);
        onPush(item);
    }

    private static void Goster(T item, bool gorunur)
    {
        GameObject nesne = item as GameObject;
        if (nesne != null)
        {
            nesne.SetActive(gorunur);
        }
    }
}
