using UnityEngine;

namespace Alrelix
{
	/// <summary>
	/// Spread turret: each shot fires three shells, at the turret angle and at 10 degrees either
	/// side, with a 0.7 second wait between shots.
	/// </summary>
	public class enemyfollow2 : MonoBehaviour
	{
		
		private Vector3 point;
		//mermi prefabını tanımlıyoruz
		public GameObject mermi;
		//mermi prefabının çıkacağı alanı tanımlıyoruz
		public GameObject spawnPos;
		/// <summary>
		/// Shell from this point is turned +10 degrees and the one from spawnPos2 -10 degrees, so
		/// the spread widens with distance.
		/// </summary>
		public GameObject spawnPos1;
		public GameObject spawnPos2;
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
				// t is clamped to 1, so this places the turret exactly on duzelmeposition.
				transform.position = Vector3.Slerp (transform.position, duzelmeposition,30f);
				Invoke("duzelFalse",0.1f);
			}
			//ateş ederken geri tepme yapıyor
			if(atesEdiliyor==true)
			{
				// Clamped t gives a fixed 0.07 unit kick back along the barrel while atesEdiliyor
				// holds, which is 0.1 s per shot.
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
				// Only the first collider on the ray, from one to sixteen units ahead, is checked,
				// and its tag must be exactly "player".
				if (hit.collider.tag=="player")
				{
					if (firePermission==true)
					{
						if(!GameObject.Find ("GameManager").GetComponent<GameManager>().paused)
						{
							AtesEt ();
							firePermission=false;
							// Shorter than the single-shell turret, so with three shells per shot
							// this turret fires most often.
							Invoke("permissionTrue",0.7f);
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
			//prefabımızı spawnPos1 değişkeninde tanımlı yere çıkarıyoruz
			GameObject mermitemp1=Instantiate(mermi,spawnPos1.transform.position,Quaternion.Euler(0, 0,transform.rotation.eulerAngles.z+10));
			//prefabımızı spawnPos2 değişkeninde tanımlı yere çıkarıyoruz
			GameObject mermitemp2=Instantiate(mermi,spawnPos2.transform.position,Quaternion.Euler(0, 0,transform.rotation.eulerAngles.z-10));
			mermitemp.GetComponent<Rigidbody2D>().velocity=mermitemp.transform.up*6f ;
			mermitemp1.GetComponent<Rigidbody2D>().velocity=mermitemp1.transform.up*6f ;
			// All three shells share 6 units per second, so they stay level with each other as
			// they spread.
			mermitemp2.GetComponent<Rigidbody2D>().velocity=mermitemp2.transform.up*6f ;
			ates.Play();
			duman.Play();
			atesEdiliyor=true;
			duzel=false;
			Invoke("atesFalse",0.1f);
			Invoke("duzelTrue",0.1f);
			// One sound covers all three shells.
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
