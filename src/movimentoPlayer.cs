/*
 * Same forward motion and acelerando state handling as movimentoFP, but run each frame in Update,
 * plus a lean animation on carcaca driven by the device's sideways tilt.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class movimentoPlayer : MonoBehaviour {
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
		public GameObject carcaca;
		public GameObject posrotinicial;
		public string direcao;
		public string acelerarBool;
		
		public virtual void  Start (){
		// Resets bateu and sets acelerando to nada, so no speed loop starts until another script
		// writes a state.
		PlayerPrefs.SetString(("bateu"),("false"));
		PlayerPrefs.SetString(("acelerando"),("nada"));
		audio.Play();
	}
		public virtual void  Update (){
		var acelerarAnterior = acelerarBool;
		acelerarBool = PlayerPrefs.GetString(("acelerando"));
		if (acelerarAnterior != acelerarBool)
			StopAllCoroutines();
		posAtual = horizontal;
		// movimentoZ grows by deslocamento once per rendered frame, so the distance covered per
		// second scales with the frame rate.
		movimentoZ = movimentoZ+deslocamento;
		var newPosition = transform.position;
		newPosition.z = movimentoZ;
		transform.position = newPosition;
		horizontal = Input.acceleration.x;
		// posAtual ends as last frame's tilt plus this frame's, so posAtual<horizontal just means
		// the last tilt was negative. For example, last -0.1 and now -0.3 give -0.4, which leans
		// left.
		posAtual = posAtual+horizontal;
		if (posAtual<horizontal&&horizontal<-0.15f){
			virarEsquerda();
			direcao = ("esquerda");
		}
		if (posAtual>horizontal&&horizontal>0.15f){
			virarDireita();
			direcao = ("direita");
		}
		// Inside the dead zone, strictly between -0.15 and 0.15, the return animation for the last
		// side is played. direcao is not cleared, so this runs every frame there. A tilt of
		// exactly ±0.15 matches no branch.
		if (horizontal<0.15f&&horizontal>-0.15f){
			if (direcao == ("esquerda"))
				carcaca.animation.Play(("voltar_esquerda"));
			if (direcao == ("direita"))
				carcaca.animation.Play(("voltar_direita"));
		}
		movimento = new Vector3(horizontal,0,0);
		rigidbody.AddForce(movimento*speed);
		// As in movimentoFP, each state acts once, on the frame it begins.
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
		public virtual IEnumerator acelerar (){
		while(deslocamento<deslocamentoMaximo)
		{
			yield return new WaitForSeconds(0.1f );
			deslocamento = deslocamento+0.2f*Time.deltaTime;
		}
	}
		public virtual IEnumerator desacelerar (){
		while(deslocamento>0.2f)
		{
			yield return new WaitForSeconds(0.1f );
			deslocamento = deslocamento-0.002f;
		}
	}
		public virtual IEnumerator freiar (){
		while(deslocamento>0.2f)
		{
			yield return new WaitForSeconds(0.01f );
			// Brakes by 0.5 times the frame delta per pass, against 0.2 in movimentoFP.
			deslocamento = deslocamento-0.5f*Time.deltaTime;
		}
	}
		public virtual IEnumerator pararCorrida (){
		yield return new WaitForSeconds(4 );
	}
		public virtual  void  virarEsquerda (){
	carcaca.animation.Play(("so_esquerda"));}
		public virtual  void  virarDireita (){
	carcaca.animation.Play(("so_direita"));}
		public virtual void Main (){}
}
