using UnityEngine;
using System.Collections;

public class enemyMermiManager : MonoBehaviour
{
	public int carpmaSayisi;
	public GameObject particleMermi;
	public GameObject particlepatlama;

	private SimplePool<GameObject> patlamaPartikulHavuzu;


	void Start ()
	{
		patlamaPartikulHavuzu = new SimplePool<GameObject>(particlepatlama);

	}



	public void PatlamaEfekti(Vector3 pozisyon)
	{
		GameObject patlamaEfekti = patlamaPartikulHavuzu.Pop();
		Transform trans = patlamaEfekti.transform;
		trans.position = pozisyon;
		trans.rotation = Quaternion.identity;

		GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine(PatlamaEfektiYokEtCoroutine(patlamaEfekti));
	}
	IEnumerator PatlamaEfektiYokEtCoroutine(GameObject patlamaEfekti)
	{

		yield return new WaitForSeconds(10);
		patlamaPartikulHavuzu.Push(patlamaEfekti);
	}
	void OnTriggerEnter2D(Collider2D collision)
	{
		if(collision.tag=="lego"){

			Destroy(gameObject);
			Instantiate(particleMermi,transform.position,Quaternion.identity);

		}

	}

	void OnCollisionEnter2D (Collision2D collision)
	{

		carpmaSayisi++;
		if(carpmaSayisi==2 && collision.collider.tag != "player"){

			Destroy(gameObject);
			Instantiate(particleMermi,transform.position,Quaternion.identity);

		}



		bool collideFromLeft=false;
		bool collideFromTop=false;
		bool collideFromRight=false;
		bool collideFromBottom=false;


		Collider2D coll = collision.collider;
		float width=coll.bounds.size.x;
		float height=coll.bounds.size.y;




		if(coll.gameObject.tag=="lego"){

			Vector3 hit = collision.contacts[0].point;
			Vector3 pCenter = coll.bounds.center;
			if (hit.y > pCenter.y&& hit.x < pCenter.x + width / 2 && hit.x > pCenter.x - width / 2) {
				collideFromTop = true;
			} else if (hit.y < pCenter.y&& hit.x < pCenter.x + width / 2 && hit.x > pCenter.x - width / 2) {
				collideFromBottom = true;
			} else if (hit.x > pCenter.x&& hit.y < pCenter.y + height / 2 && hit.y > pCenter.y - height / 2) {
				collideFromRight = true;
			} else if (hit.x < pCenter.x&& hit.y < pCenter.y + height / 2 && hit.y > pCenter.y - height / 2) {
				collideFromLeft = true;
			} 



			if(collideFromBottom || collideFromTop){

			gameObject.transform.rotation = Quaternion.Euler (0, 0, -(this.transform.rotation.eulerAngles.z)+180);

				Debug.Log("altson rotation:"+this.transform.rotation.eulerAngles.z);

			} else if (collideFromRight || collideFromLeft){

				gameObject.transform.rotation = Quaternion.Euler (0, 0, -(this.transform.rotation.eulerAngles.z));



				Debug.Log("yanson rotation:"+this.transform.rotation.eulerAngles.z);
			}

		}



		if(collision.collider.tag=="player"){


			collision.collider.GetComponent<Rigidbody2D>().velocity= new Vector3(0,0);
			collision.collider.GetComponent<Rigidbody2D>().angularVelocity=0.0f;

			GameObject.Find("GameManager").GetComponent<GameManager>().vuruldum();
			if(GameObject.Find("GameManager").GetComponent<GameManager>().can==0){
				PatlamaEfekti(new Vector3((collision.collider.transform.position.x)-0.04f,(collision.collider.transform.position.y)+0.01f,-7.2f));
				Destroy (collision.collider.transform.parent.gameObject);

				GameObject.Find("GameManager").GetComponent<GameManager>().tankPatlaSesCal();
			}
			else{
				Instantiate(particleMermi,transform.position,Quaternion.identity);

				if (PlayerPrefs.GetInt ("vibrate", 1) == 1) {

					#if UNITY_ANDROID

					Vibration.Vibrate();




					#endif
				}

			}



			Destroy(gameObject);
		}
	}

}
