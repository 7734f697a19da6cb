/*
 * Drives a shell that bounces off "lego" blocks and destroys tanks. Each collision is counted, and
 * a block contact turns the shell. A trigger touch with a block, or the second non-enemy
 * collision, removes it and spawns a particle effect. An enemy hit reports to the GameManager,
 * destroys the tank's parent object and shows a pooled blast, which a GameManager coroutine
 * returns to the pool after 10 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mermiManager : MonoBehaviour
{
    public int carpmaSayisi;
    public GameObject particleMermi;
    public GameObject particlepatlama;
    SimplePool<GameObject> patlamaPartikulHavuzu;
    // Start is called before the first frame update
    void Start()
    {
        // The pool is built from the blast prefab; this class takes blasts out with Pop and
        // returns them with Push.
        patlamaPartikulHavuzu = new SimplePool<GameObject>(particlepatlama, null, null, null);
    }

    public void PatlamaEfekti(Vector3 pozisyon)
    {
        var patlamaEfekti = patlamaPartikulHavuzu.Pop();
        var tr = patlamaEfekti.transform;
        tr.position = pozisyon;
        tr.rotation = Quaternion.identity;

        // Each blast goes back to the pool after 10 seconds. The GameManager runs the wait, because
        // this shell is destroyed on the hit that plays the blast.
        GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine(PatlamaEfektiYokEtCoroutine(patlamaEfekti));
    }

    IEnumerator PatlamaEfektiYokEtCoroutine(GameObject patlamaEfekti)
    {
        yield return new WaitForSeconds(10);
        patlamaPartikulHavuzu.Push(patlamaEfekti);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "lego")
        {
            // Destroy takes effect at the end of the frame, so transform.position on the next line
            // still reads this shell's place.
            Destroy(gameObject);
            Instantiate(particleMermi, transform.position, Quaternion.identity);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Enemy collisions are counted too. The count equals 2 only once, so this check can fire
        // only on the second collision.
        carpmaSayisi++;
        if (carpmaSayisi == 2 && collision.collider.tag != "enemy")
        {
            // The rest of the method still runs after this Destroy because destruction is
            // deferred, so the angle fix and the enemy check below still apply.
            Destroy(gameObject);
            Instantiate(particleMermi, transform.position, Quaternion.identity);
        }

        //açı düzeltme
        bool yandansol = false;
        bool yandansag = false;
        bool altindan = false;
        bool ustunden = false;

        Collider2D other = collision.collider;
        float width = other.bounds.size.x;
        float height = other.bounds.size.y;


        if (other.tag == "lego")
        {
            // Only the first contact point is used. Its position against the block's bounds centre
            // picks the face that was hit, and top or bottom wins when the point lies within the
            // block's width.
            Vector3 cp = collision.contacts[0].point;
            Vector3 center = other.bounds.center;

            if (cp.y > center.y &&
            cp.x < center.x + (width / 2) &&
             cp.x > center.x - (width / 2))
            {
                // top
                ustunden = true;
            }
            else if (cp.y < center.y &&
            cp.x < center.x + (width / 2) &&
            cp.x > center.x - (width / 2))
            {
                // bottom
                altindan = true;
            }
            else if (cp.x > center.x &&
             cp.y < center.y + (height / 2) && cp.y > center.y - (height / 2))
            {
                // right
                yandansag = true;
            }
            else if (cp.x < center.x &&
           cp.y < center.y + (height / 2) && cp.y > center.y - (height / 2))
            {
                // left
                yandansol = true;
            }
            // A top or bottom hit maps angle z to 180 - z (30 becomes 150); a side hit maps z to
            // -z (30 becomes 330). A point that matches no face leaves the rotation unchanged.
            if (altindan == true || ustunden == true)
            {
                transform.rotation
                = Quaternion.Euler(0, 0, -transform.rotation.eulerAngles.z + 180);
                Debug.Log("altson rotation:" + transform.rotation.eulerAngles.z);
            }
            else if (yandansag == true || yandansol == true)
            {
                transform.rotation
                = Quaternion.Euler(0, 0, -transform.rotation.eulerAngles.z);
                Debug.Log("yanson rotation:" + transform.rotation.eulerAngles.z);
            }
        }

        //  mermi tankı vuruyor
        if (collision.collider.tag == "enemy")
        {
            Destroy(this.gameObject);
            GameObject.Find("GameManager").GetComponent<GameManager>().tankPatlaSesCal();
            GameObject.Find("GameManager").GetComponent<GameManager>().tankVurdu();
            // The blast goes just off the tank's position, at the fixed depth -7.2.
            PatlamaEfekti(new Vector3(collision.collider.transform.position.x - 0.04f,
                   collision.collider.transform.position.y + 0.01f, -7.2f));
            // Removes the tank's parent object, not only the object that holds the collider.
            Destroy(collision.collider.transform.parent.gameObject);
        }
    }
}
