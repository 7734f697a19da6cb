using Lean.Touch;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace Alrelix
{
	/// <summary>
	/// The player's turret: rides followingTank and fires one shell per tap. With "kontrol" 1 a tap
	/// turns it to the tapped point first; with "kontrol" 0 its aim stick (the JoystickUI on it)
	/// turns it and a tap anywhere fires. No shot while the game is paused.
	/// </summary>
	public class playerfollow : MonoBehaviour
	{
		//mermi prefabını tanımlıyoruz
		public GameObject mermi;
		//mermi prefabının çıkacağı alanı tanımlıyoruz
		public GameObject spawnPos;
		//mermi attığında çıkacak ateş efektini tanımlıyoruz
		public ParticleSystem ates;
		//mermi attığında çıkacak duman efektini tanımlıyoruz
		public ParticleSystem duman;
		//namlunun üstünde durduğu tank
		public Transform followingTank;
		//atıtıgımız ses
		public AudioClip shotSes;
		private AudioSource audioSource;
		private JoystickUI nisan;
		void Awake()
		{
			ates.Stop();
			duman.Stop();
		}
		void Start()
		{
			audioSource=this.GetComponent<AudioSource>();
			nisan=this.GetComponent<JoystickUI>();
		}

		void Update()
		{
			//namlu tankın üstünde kalıyor
			transform.position=new Vector2(followingTank.position.x,followingTank.position.y);
			//sağ joystick ile nişan alınıyor
			if(PlayerPrefs.GetInt("kontrol",1)==0 && nisan.sonuc.magnitude>0 && !Durdu())
			{
				this.transform.rotation=Quaternion.LookRotation(Vector3.forward,nisan.sonuc);
			}
		}
		//Lean Touch'ın dokunma olayı parmağı buraya verir
		public void dokunma(LeanFinger parmak)
		{
			if(Durdu())
			{
				return;
			}
			if(PlayerPrefs.GetInt("kontrol",1)==1)
			{
				//dokunulan yere dönüyoruz
				Vector3 hedef=parmak.GetWorldPosition(10,null)-transform.position;
				hedef.z=0;
				this.transform.rotation=Quaternion.LookRotation(Vector3.forward,hedef);
			}
			AtesEt();
		}
		private bool Durdu()
		{
			return GameObject.Find("GameManager").GetComponent<GameManager>().paused;
		}
		public void AtesEt()
		{
			//prefabımızı spawnPos değişkeninde tanımlı yere çıkarıyoruz
			GameObject mermitemp=Instantiate(mermi,spawnPos.transform.position,Quaternion.Euler(0, 0,transform.rotation.eulerAngles.z));
			mermitemp.GetComponent<Rigidbody2D>().velocity=mermitemp.transform.up*6f;
			ates.Play();
			duman.Play();
			//ses açıksa atış sesini çalıyoruz
			if(PlayerPrefs.GetInt("sound",1)==1)
			{
				audioSource.PlayOneShot(shotSes);
			}
		}
	}
}
