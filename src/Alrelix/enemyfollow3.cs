using UnityEngine;

namespace Alrelix
{
	/// <summary>
	/// Burst turret: two shells 0.2 seconds apart, then firing stays blocked until 1 second after
	/// the first shell.
	/// </summary>
	public class enemyfollow3 : MonoBehaviour
	{
	
		private Vector3 point;
		//mermi prefabını tanımlıyoruz
		public GameObject mermi;
		//mermi prefabının çıkacağı alanı tanımlıyoruz
		public GameObject spawnPos;
		private Vector3 duzelmeposition;
		//mermi attığında çıkacak ateş efektini tanımlıyoruz
		public ParticleSystem ates;
		//mermi attığında çıkacak duman efektini tanımlıyoruz
		public ParticleSystem duman;
		//ateş edip etmediğini kontrol edeceğimiz değeri tanımlıyoruz
		private bool atesEdiliyor;
		//düzelip düzelmediğini kontrol edeceğimiz değeri tanımlıyoruz
		private bool duzel;
		public Transform followingEnemy;
		//atıtıgımız ses
		public AudioClip shotSes;
		private AudioSource audioSource;
		private bool firePermission=true;
		
		void Awake()
		{
			ates.Stop();
			duman.Stop();
		}
		void Start()
		{
			audioSource=this.GetComponent<AudioSource>();
		}
		
		void Update()
		{
			//burada tanımladığımız enemyi hareket ettiriyoruz
			duzelmeposition=new Vector2(followingEnemy.position.x,followingEnemy.position.y);
			//eğer ateş etmiyorsa burada harekete devam ediyor
			if(!atesEdiliyor)
			{
				transform.position=duzelmeposition;
			}
			//düzelme değişkeni true olduğunda kosullar ile mermi çıkacağı yere yerleştiriliyor
			if(duzel==true)
			{
				// Clamped t makes this a snap to duzelmeposition, not a gradual move.
				transform.position = Vector3.Slerp (transform.position, duzelmeposition,30f);
				Invoke("duzelFalse",0.1f);
			}
			//ateş ederken geri tepme yapıyor
			if(atesEdiliyor==true)
			{
				// 0.07 unit recoil along the barrel for 0.1 s, which ends before the second shell
				// at 0.2 s.
				transform.position = Vector3.Slerp (duzelmeposition, duzelmeposition-transform.up*0.07f, 30f);
			}
			//namluyu tanka doğru çeviriyoruz
			this.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Vector3.forward,GameObject.Find("Tank").transform.position - transform.position), 5f * Time.deltaTime);
			//burada raycast ile rayı kontrol ediyoruz ve gerek var ise çarpışma var mı diye bakıyoruz
			RaycastHit2D hit=Physics2D.Raycast(transform.position+transform.up,transform.up,15f);
			Debug.DrawRay (transform.position+transform.up/2, transform.up, Color.red);
			Debug.DrawRay (transform.position+new Vector3(0, 0.5f)+transform.up/2, transform.up, Color.red);
			//çarpışma var mı bölmesini kontrol ediyoruz
			if (hit)
			{
				//ray oyuncuya çarptıysa ateş ediyoruz
				Debug.Log(hit.collider.name);
				if (hit.collider.tag=="player")
				{
					if (firePermission==true)
					{
						// A pause only blocks starting a burst; a second shell already scheduled
						// with Invoke still fires.
						if(!GameObject.Find ("GameManager").GetComponent<GameManager>().paused)
						{
							AtesEt ();
							// The second shell uses the turret angle at its own firing time, so it
							// can differ from the first if the turret is still turning.
							Invoke("AtesEt",0.2f);
							firePermission=false;
							// The cooldown counts from the first shell, leaving 0.8 s after the
							// second shell before the next burst.
							Invoke("permissionTrue",1f);
						}
					}
				}
			}
		}
		public void permissionTrue()
		{
			firePermission=true;
		}
		public void AtesEt()
		{
			//prefabımızı spawnPos değişkeninde tanımlı yere çıkarıyoruz
			GameObject mermitemp=Instantiate(mermi,spawnPos.transform.position,Quaternion.Euler(0, 0,transform.rotation.eulerAngles.z));
			mermitemp.GetComponent<Rigidbody2D>().velocity=mermitemp.transform.up*6f ;
			ates.Play();
			duman.Play();
			atesEdiliyor=true;
			duzel=false;
			Invoke("atesFalse",0.1f);
			Invoke("duzelTrue",0.1f);
			if(PlayerPrefs.GetInt("sound",1)==1)
			{
				audioSource.PlayOneShot(shotSes);
			}
			
		}
		public void duzelFalse()
		{
			duzel=false;
		}
		public void duzelTrue()
		{
			duzel=true;
		}
		public void atesFalse()
		{
			atesEdiliyor=false;
		}
	}
}
