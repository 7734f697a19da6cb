/*
 * Drives an object from the JoystickUI component's sonuc vector, moving it a tenth of the stick
 * value per step and turning it to face the stick direction, but only while the GameManager
 * reports neither paused, victory nor gameOver. Update moves the object when carpmadurumu is
 * false, and FixedUpdate moves it while carpmadurumu is true. Both paths rotate the object
 * whenever the input is nonzero. The collision callbacks set carpmadurumu on contact with a "lego"
 * collider, and any exit clears it.
 */
using UnityEngine;
namespace UnityStandardAssets.CrossPlatformInput{
	public class Move : MonoBehaviour
	{
		public Quaternion deneme;
		public float smooth =0.01f;
		public float tiltAngle=30;
		/// <summary>
		/// Starts pointing up, so the first LookRotation gets a nonzero up direction.
		/// </summary>
		private Vector3 joystickKonum= new Vector3(0,0.99f,0);
		public Vector3 sonuc ;
		private Transform tank ;
		private bool saga;
		private bool sola ;
		private bool one ;
		private bool arkaya ;
		/// <summary>
		/// True while touching a "lego" collider; it decides whether Update or FixedUpdate applies
		/// the movement.
		/// </summary>
		private bool carpmadurumu;
		public float vertical;
		public float horizontal;
		public Vector2 onceki;

		void Start () {

			tank = transform;
		}

		private Quaternion target;



		void FixedUpdate () {

			if(!GameObject.Find("GameManager").GetComponent<GameManager>().paused && !GameObject.Find("GameManager").GetComponent<GameManager>().victory && !GameObject.Find("GameManager").GetComponent<GameManager>().gameOver && carpmadurumu ){
				

				float vertical = GetComponent<JoystickUI>().sonuc.y;
				float horizontal = GetComponent<JoystickUI>().sonuc.x;
				sonuc=GetComponent<JoystickUI>().sonuc;

				// A stick value of (1,0) moves the object 0.1 units right on each physics step.
				tank.position = new Vector2(tank.position.x + horizontal / 10, tank.position.y + vertical / 10);
				// Zero input skips the turn, so the last heading is kept.
				if (vertical !=0 ||  horizontal !=0)
				{

					// The Slerp factor of delta times 10 is 0.2 at a 0.02 s step, so each call
					// covers a fifth of the remaining turn.
					joystickKonum= Vector3.Slerp(joystickKonum, new Vector3(horizontal, vertical, 0), Time.deltaTime  *10);
					// Forward stays on the Z axis and joystickKonum becomes the up axis, so the
					// object's top faces the stick.
					this.transform.rotation = Quaternion.LookRotation(Vector3.forward, joystickKonum);

				}
			}
		}




		//left collision
		bool collideFromLeft;
		//hits from top
		bool collideFromTop;
		//hits from right
		bool collideFromRight;
		//hits from bottom
		bool collideFromBottom;
		void Update()
		{



			if(!GameObject.Find("GameManager").GetComponent<GameManager>().paused && !GameObject.Find("GameManager").GetComponent<GameManager>().victory && !GameObject.Find("GameManager").GetComponent<GameManager>().gameOver){
			
			
			sonuc=GetComponent<JoystickUI>().sonuc;
			float vertical = GetComponent<JoystickUI>().sonuc.y;
			float horizontal = GetComponent<JoystickUI>().sonuc.x;




			// Outside contact, this step runs once per rendered frame rather than once per physics
			// step.
			if(!carpmadurumu){
				tank.position = new Vector2(tank.position.x + horizontal / 10, tank.position.y + vertical / 10);
			}
			if (vertical !=0 ||  horizontal !=0)
			{

				joystickKonum= Vector3.Slerp(joystickKonum, new Vector3(horizontal, vertical, 0), Time.deltaTime  *10);
				this.transform.rotation = Quaternion.LookRotation(Vector3.forward, joystickKonum);

			}
			}
		}
		void OnCollisionEnter2D (Collision2D collision)
		{
			Collider2D coll = collision.collider;
			float width=coll.bounds.size.x;
			float height=coll.bounds.size.y;



			if(coll.gameObject.tag=="lego"){
				carpmadurumu=true;
				// The side comes from the first contact point compared with the other collider's
				// bounds. With centre (0,0) and width 2, a hit at (0.5,1) counts as top.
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

			}


		}
		/// <summary>
		/// Repeats the enter logic on every contact frame, so carpmadurumu stays true.
		/// </summary>
		void OnCollisionStay2D (Collision2D collision)
		{
			Collider2D coll = collision.collider;
			float width=coll.bounds.size.x;
			float height=coll.bounds.size.y;


			if(coll.gameObject.tag=="lego"){

				carpmadurumu=true;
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

			}


		}
		void OnCollisionExit2D(Collision2D collision)
		{
			// Runs on leaving any collider, whatever its tag.
			carpmadurumu = false;
			collideFromBottom=false;
			collideFromTop=false;
			collideFromLeft=false;
			collideFromRight=false;

		}
	}
}
