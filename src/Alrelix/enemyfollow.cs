using UnityEngine;

namespace Alrelix
{
	/// <summary>
	/// Turret that rides on followingEnemy, turns toward the object named "Tank" and fires one
	/// shell, then waits 1.5 seconds before it may fire again.
	/// </summary>
	public class enemyfollow : MonoBehaviour
	{
	
		private Vector3 point;
		private Vector3 duzelmeposition;
		//mermi prefabını tanımlıyoruz
		public GameObject mermi;
		//mermi prefabının çıkacağı alanı tanımlıyoruz
		public GameObject spawnPos;
		//mermi attığında çıkacak ateş efektini tanımlıyoruz
		public ParticleSystem ates;
		//mermi attığında çıkacak duman efektini tanımlıyoruz
		public ParticleSystem duman;
		//ateş edip etmediğini kontrol edeceğimiz değeri tanımlıyoruz
		private bool atesEdiliyor;
		//düzelip düzelmediğini kontrol edeceğimiz değeri tanımlıyoruz
		private bool duzel;
		//hareket ettireceğimiz enemyyi tanımlıyoruz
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
				// Vector3.Slerp clamps t to 0..1, so 30 acts as 1 and the turret snaps back onto
				// duzelmeposition within this frame.
				transform.position = Vector3.Slerp (transform.position, duzelmeposition,30f);
				Invoke("duzelFalse",0.1f);
			}
			//ateş ederken geri tepme yapıyor
			if(atesEdiliyor==true)
			{
				// With t clamped to 1 this returns the end point, so for the 0.1 s recoil the
				// turret sits 0.07 units behind the carrier along its barrel.
				transform.position = Vector3.Slerp (duzelmeposition, duzelmeposition-transform.up*0.07f, 30f);
			}
			//namluyu tanka doğru çeviriyoruz
			this.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Vector3.forward, GameObject.Find("Tank").transform.position - transform.position), 5f * Time.deltaTime);
			//burada raycast ile rayı kontrol ederek çarpışma bilgisi alıyoruz
			RaycastHit2D hit=Physics2D.Raycast(transform.position+transform.up,transform.up,15f);
			//menzili görmek için rayları çiziyoruz
			Debug.DrawRay (transform.position+transform.up/2, transform.up, Color.red);
			Debug.DrawRay (transform.position+new Vector3(0, 0.5f)+transform.up/2, transform.up, Color.red);
			//eğer çarpışma varsa koşullarımız çalışıyor
			if (hit)
			{
				Debug.Log(hit.collider.name);
				// The ray starts one unit ahead along transform.up and reaches 15 units. Only the
				// first collider hit is checked, so anything in front of the tank blocks the shot.
				if (hit.collider.tag=="player")
				{
					if (firePermission==true)
					{
						if(!GameObject.Find ("GameManager").GetComponent<GameManager>().paused)
						{
							AtesEt ();
							firePermission=false;
							// Invoke finds methods by name, so renaming permissionTrue, atesFalse
							// or duzelTrue stops these timers.
							Invoke("permissionTrue",1.5f);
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

			//ateş etmesi için gerekli kodları çalıştırıyoruz
			ates.Play();
			duman.Play();
			//ateş ediyor olduğumuzu atanlıyoruz
			atesEdiliyor=true;
			//düzelme durumunu false yapıyoruz
			duzel=false;
			//ateş edip etmediğimizi kontrol etmek için belli sürede bekletiyoruz
			Invoke("atesFalse",0.1f);
			//belli süre bekletiyoruz
			Invoke("duzelTrue",0.1f);
			//ses açıksa atış sesini çalıyoruz
			if(PlayerPrefs.GetInt("sound",1)==1)
			{
				// PlayerPrefs "sound" defaults to 1, so the shot is heard until that key holds
				// another value.
				audioSource.PlayOneShot(shotSes);
			}
			
		}
		public void duzelFalse()
		{
			//düzenlemeyi false yapıyoruz
			duzel=false;
		}
		public void duzelTrue()
		{
			//düzenlemeyi true yapıyoruz
			duzel=true;
		}
		public void atesFalse()
		{
			//ateş etmediğimizi false ile belirtiyoruz
			atesEdiliyor=false;
		}
	}
}
