/*
 * Drives the first-person rider: each physics step moves the object forward on z by deslocamento
 * and pushes it sideways by device tilt. Speed changes come from the string stored under the
 * acelerando key, which other code sets to true, false or freiar.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class movimentoFP : MonoBehaviour {
		public float movimentoZ;
		public Vector3 movimento;
		public float horizontal;
		public float vertical;
		public float speed;
		public float deslocamento;
		public float deslocamentoMaximo;
		public bool empinando;
		public float posAtual;
		public GameObject acelerando;
		public AudioClip freiando;
		public string acelerarBool;
		
		public virtual void  Start (){
		PlayerPrefs.SetString(("bateu"),("false"));
		PlayerPrefs.SetString(("acelerando"),("nada"));
	}
		public virtual void  FixedUpdate (){
		// acelerarBool still holds the previous step's value here, so the comparison below detects
		// a change; Start stores nada, which matches no state.
		var acelerarAnterior = acelerarBool;
		acelerarBool = PlayerPrefs.GetString(("acelerando"));
		// A new state stops the loop of the last one; its own loop starts once, below.
		if (acelerarAnterior != acelerarBool)
			StopAllCoroutines();
		posAtual = horizontal;
		// Z is rebuilt from movimentoZ and written straight to the transform, so only the x push
		// goes through the rigidbody.
		movimentoZ = movimentoZ+deslocamento;
		var newPosition = transform.position;
		newPosition.z = movimentoZ;
		transform.position = newPosition;
		horizontal = Input.acceleration.x;
		posAtual = posAtual+horizontal;
		movimento = new Vector3(horizontal,0,0);
		rigidbody.AddForce(movimento*speed);
		// Each state acts once, on the step it begins.
		if(acelerarBool == "true" && acelerarAnterior != acelerarBool )
		{
			audio.Stop();
			acelerando.gameObject.SetActive(true);
			StartCoroutine("acelerar"	);
		}
		if(acelerarBool == "false" && acelerarAnterior != acelerarBool )
		{
			acelerando.gameObject.SetActive(false);
			audio.Play();
			StartCoroutine("desacelerar"	);
		}
		if(acelerarBool == "freiar" && acelerarAnterior != acelerarBool )
		{
			audio.Stop();
			acelerando.gameObject.SetActive(false);
			StartCoroutine("freiar"	);
		}
	}
		public virtual  void  OntriggerEnter ( Collider other  ){
		if (other.tag == ("obs")){
		}
	}
		public virtual IEnumerator pararCorrida (){
		yield return new WaitForSeconds(2 );
	}
		public virtual IEnumerator acelerar (){
		while(deslocamento<deslocamentoMaximo)
		{
			yield return new WaitForSeconds(0.1f );
			// Time.deltaTime here is the frame's delta: at 60 frames a second, each 0.1 s step
			// adds about 0.0033.
			deslocamento = deslocamento+0.2f*Time.deltaTime;
		}
	}
		public virtual IEnumerator desacelerar (){
		while(deslocamento>0.2f)
		{
			yield return new WaitForSeconds(0.1f );
			// Lowers the value by 0.002 per 0.1 s, about 0.02 a second, until deslocamento is at
			// or just under 0.2, where both slowing loops stop.
			deslocamento = deslocamento-0.002f;
		}
	}
		public virtual IEnumerator freiar (){
		while(deslocamento>0.2f)
		{
			yield return new WaitForSeconds(0.01f );
			deslocamento = deslocamento-0.2f*Time.deltaTime;
		}
	}
		public virtual void Main (){}
}
