/*
 * Scores objects that enter this object's trigger. Each one stops being a trigger, gets a
 * non-kinematic physics body and is pushed right and up. A sound chosen by its tag plays, and
 * points are added to the number shown in the "score" GUIText. Its name appears in "objname" for
 * one second and is then cleared, and the object is destroyed one second later. OnTriggerEnter
 * returns IEnumerator, so Unity runs it as a coroutine and these waits don't stall the game.
 */
using UnityEngine;
using System.Collections;

public class collisiontest : MonoBehaviour {
		
	
		private string  objectName;
		
	
	public	AudioClip carcollideclip = null;
	public	AudioClip peoplecollideclip = null;
	public	AudioClip vegecollideclip = null;
	public	AudioClip othercollideclip = null;
	public int intnewscore;
	
	
	void Start () {
      	
	}
	
	
	void Update () {
      	
	}

			
	void OnCollisionEnter(Collision collision) {
		print("this is oncollsionenter" + collision.gameObject.name );
		
	}
	
	
		
	private IEnumerator OnTriggerEnter (Collider other) {
	
		print("this is ontriggerenter");
		
		other.gameObject.collider.isTrigger = false;
		
		Rigidbody rb = null;
		// The entering object needs a Rigidbody; without one, rb is null and the next line throws.
		rb = other.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		rb.isKinematic = false;
		
		

		
		
		other.gameObject.rigidbody.AddForce(Vector3.right *100);
		other.gameObject.rigidbody.AddForce(Vector3.up *10);
		
			
		if((other.gameObject.tag)=="vegetable")
			
		{
			
			audio.PlayOneShot(vegecollideclip);
			// The score text must parse as an integer. Points are added by tag: vegetable 1, car
			// 10, people 20, any other tag 1.
			intnewscore = int.Parse(GameObject.Find("score").guiText.text) + 1;
			GameObject.Find("score").guiText.text= intnewscore.ToString();
			
		}
		
		else  if((other.gameObject.tag)=="car")
			
		{
			 
			audio.PlayOneShot(carcollideclip);
			intnewscore = int.Parse(GameObject.Find("score").guiText.text) + 10;
			GameObject.Find("score").guiText.text= intnewscore.ToString();
			
		}
		else if((other.gameObject.tag)=="people")
			
		{
			
			audio.PlayOneShot(peoplecollideclip);
			intnewscore = int.Parse(GameObject.Find("score").guiText.text) + 20;
			GameObject.Find("score").guiText.text= intnewscore.ToString();
			
		}
		
			else 
			
		{
			
			audio.PlayOneShot(othercollideclip);
			intnewscore = int.Parse(GameObject.Find("score").guiText.text) + 1;
			GameObject.Find("score").guiText.text= intnewscore.ToString();
		}
		
			
		objectName = other.gameObject.name;
		
		// Underscores and the digits 1 to 5 become spaces, so "car_2" is shown as "car  ".
		objectName = objectName.Replace("_"," ");
		objectName = objectName.Replace("1"," ");
		objectName = objectName.Replace("2"," ");
		objectName = objectName.Replace("3"," ");
		objectName = objectName.Replace("4"," ");
		objectName = objectName.Replace("5"," ");
		
		GameObject.Find("objname").guiText.text =	objectName;
		
		yield return new WaitForSeconds(1f);
		GameObject.Find("objname").guiText.text = string.Empty;
		yield return new WaitForSeconds(1f);
		Destroy (other.gameObject);
		
			
		}
		
		
}
