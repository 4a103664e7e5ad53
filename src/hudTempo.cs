/*
 * Counts a race clock down from 70 once a second and shows it as three digits. Each digit is one
 * of ten objects whose renderer is switched on while the other nine are hidden. The count lives in
 * PlayerPrefs under tempo_corrida, so other scripts can read or change it between ticks. tempo
 * splits off the hundreds and hands the rest to dezenas, which splits off the tens and passes the
 * units to unidades; each level hides its own ten objects before showing one.
 */
using UnityEngine;
[System.Serializable]
public class hudTempo : MonoBehaviour {
		public GameObject c0;
		public GameObject c1;
		public GameObject c2;
		public GameObject c3;
		public GameObject c4;
		public GameObject c5;
		public GameObject c6;
		public GameObject c7;
		public GameObject c8;
		public GameObject c9;
		public GameObject d0;
		public GameObject d1;
		public GameObject d2;
		public GameObject d3;
		public GameObject d4;
		public GameObject d5;
		public GameObject d6;
		public GameObject d7;
		public GameObject d8;
		public GameObject d9;
		public GameObject u0;
		public GameObject u1;
		public GameObject u2;
		public GameObject u3;
		public GameObject u4;
		public GameObject u5;
		public GameObject u6;
		public GameObject u7;
		public GameObject u8;
		public GameObject u9;
		public int record;
		public int resultado;
		public int unidade;
		public int provisorio;
		public GameObject timesup;
		public AudioClip gameOver;
		public bool acabou;
		
		/// <summary>
		/// Every digit starts hidden, and nothing shows until the first tick one second after
		/// Start.
		/// </summary>
		public virtual void  Start (){
		c0.transform.renderer.enabled = false;
		c1.transform.renderer.enabled = false;
		c2.transform.renderer.enabled = false;
		c3.transform.renderer.enabled = false;
		c4.transform.renderer.enabled = false;
		c5.transform.renderer.enabled = false;
		c6.transform.renderer.enabled = false;
		c7.transform.renderer.enabled = false;
		c8.transform.renderer.enabled = false;
		c9.transform.renderer.enabled = false;
		d0.transform.renderer.enabled = false;
		d1.transform.renderer.enabled = false;
		d2.transform.renderer.enabled = false;
		d3.transform.renderer.enabled = false;
		d4.transform.renderer.enabled = false;
		d5.transform.renderer.enabled = false;
		d6.transform.renderer.enabled = false;
		d7.transform.renderer.enabled = false;
		d8.transform.renderer.enabled = false;
		d9.transform.renderer.enabled = false;
		u0.transform.renderer.enabled = false;
		u1.transform.renderer.enabled = false;
		u2.transform.renderer.enabled = false;
		u3.transform.renderer.enabled = false;
		u4.transform.renderer.enabled = false;
		u5.transform.renderer.enabled = false;
		u6.transform.renderer.enabled = false;
		u7.transform.renderer.enabled = false;
		u8.transform.renderer.enabled = false;
		u9.transform.renderer.enabled = false;
		// Writing the start value here overwrites any time left in the stored key from an earlier
		// run.
		PlayerPrefs.SetInt(("tempo_corrida"),70);
		// The first call comes after one second and then one follows each second, so the first
		// value shown is 69.
		InvokeRepeating(("tempo"),1,1);
	}
		public virtual  void  tempo (){
		// Reads and writes the stored value rather than a field, so a change made to tempo_corrida
		// elsewhere is picked up on the next tick.
		PlayerPrefs.SetInt(("tempo_corrida"),PlayerPrefs.GetInt("tempo_corrida")-1);
		resultado = PlayerPrefs.GetInt(("tempo_corrida"));
		// acabou makes the end actions run once: the count keeps falling below zero on later
		// ticks, but bateu, the sound and timesup are not repeated.
		if (resultado<=0&&!acabou){
			acabou = true;
			PlayerPrefs.SetString(("bateu"),("true"));
			audio.PlayOneShot(gameOver);
			timesup.gameObject.SetActive(true);
		}
		// Worked example: 69 matches here, shows c0 and passes 69 on, giving d6 and u9. At zero
		// the display shows 000; negative values match no range, so the last digits stay on
		// screen.
		if (resultado>=0&&resultado<=99){
			zerarCentenas();
			c0.transform.renderer.enabled = true;
			dezenas(resultado);
		}
		if (resultado>=100&&resultado<=199){
			zerarCentenas();
			c1.transform.renderer.enabled = true;
			// Values of 100 to 299 keep resultado whole and put the remainder in provisorio, so
			// the later range checks still see the full value and fail.
			provisorio = resultado-100;
			dezenas(provisorio);
		}
		if (resultado>=200&&resultado<=299){
			zerarCentenas();
			c2.transform.renderer.enabled = true;
			provisorio = resultado-200;
			dezenas(provisorio);
		}
		if (resultado>=300&&resultado<=399){
			zerarCentenas();
			c3.transform.renderer.enabled = true;
			// From 300 up, resultado itself is reduced; for example 350 becomes 50, and since the
			// ranges below start at 400, none of them match again.
			resultado = resultado-300;
			dezenas(resultado);
		}
		if (resultado>=400&&resultado<=499){
			zerarCentenas();
			c4.transform.renderer.enabled = true;
			resultado = resultado-400;
			dezenas(resultado);
		}
		if (resultado>=500&&resultado<=599){
			zerarCentenas();
			c5.transform.renderer.enabled = true;
			resultado = resultado-500;
			dezenas(resultado);
		}
		if (resultado>=600&&resultado<=699){
			zerarCentenas();
			c6.transform.renderer.enabled = true;
			resultado = resultado-600;
			dezenas(resultado);
		}
		if (resultado>=700&&resultado<=799){
			zerarCentenas();
			c7.transform.renderer.enabled = true;
			resultado = resultado-700;
			dezenas(resultado);
		}
		if (resultado>=800&&resultado<=899){
			zerarCentenas();
			c8.transform.renderer.enabled = true;
			resultado = resultado-800;
			dezenas(resultado);
		}
		// Values above 999 match no range and leave the display unchanged.
		if (resultado>=900&&resultado<=999){
			zerarCentenas();
			c9.transform.renderer.enabled = true;
			resultado = resultado-900;
			dezenas(resultado);
		}
	}
		/// <summary>
		/// Expects 0 to 99: it shows the tens object and passes the value minus the tens to
		/// unidades, so 47 shows d4 and calls unidades with 7. Any other input changes nothing.
		/// </summary>
		public virtual  void  dezenas ( int dezena  ){
		if (dezena>=0&&dezena<=9){
			zerarDezena();
			d0.transform.renderer.enabled = true;
			unidade = dezena;
			unidades(unidade);
		}
		if (dezena>=10&&dezena<=19){
			zerarDezena();
			d1.transform.renderer.enabled = true;
			unidade = dezena-10;
			unidades(unidade);
		}
		if (dezena>=20&&dezena<=29){
			zerarDezena();
			d2.transform.renderer.enabled = true;
			unidade = dezena-20;
			unidades(unidade);
		}
		if (dezena>=30&&dezena<=39){
			zerarDezena();
			d3.transform.renderer.enabled = true;
			unidade = dezena-30;
			unidades(unidade);
		}
		if (dezena>=40&&dezena<=49){
			zerarDezena();
			d4.transform.renderer.enabled = true;
			unidade = dezena-40;
			unidades(unidade);
		}
		if (dezena>=50&&dezena<=59){
			zerarDezena();
			d5.transform.renderer.enabled = true;
			unidade = dezena-50;
			unidades(unidade);
		}
		if (dezena>=60&&dezena<=69){
			zerarDezena();
			d6.transform.renderer.enabled = true;
			unidade = dezena-60;
			unidades(unidade);
		}
		if (dezena>=70&&dezena<=79){
			zerarDezena();
			d7.transform.renderer.enabled = true;
			unidade = dezena-70;
			unidades(unidade);
		}
		if (dezena>=80&&dezena<=89){
			zerarDezena();
			d8.transform.renderer.enabled = true;
			unidade = dezena-80;
			unidades(unidade);
		}
		if (dezena>=90&&dezena<=99){
			zerarDezena();
			d9.transform.renderer.enabled = true;
			unidade = dezena-90;
			unidades(unidade);
		}
	}
		/// <summary>
		/// Shows the one units object for 0 to 9; any other value leaves the current units digit
		/// visible.
		/// </summary>
		public virtual  void  unidades ( int unidad  ){
		if (unidad==0){
			zerarUnidade();
			u0.transform.renderer.enabled = true;
		}
		if (unidad==1){
			zerarUnidade();
			u1.transform.renderer.enabled = true;
		}
		if (unidad==2){
			zerarUnidade();
			u2.transform.renderer.enabled = true;
		}
		if (unidad==3){
			zerarUnidade();
			u3.transform.renderer.enabled = true;
		}
		if (unidad==4){
			zerarUnidade();
			u4.transform.renderer.enabled = true;
		}
		if (unidad==5){
			zerarUnidade();
			u5.transform.renderer.enabled = true;
		}
		if (unidad==6){
			zerarUnidade();
			u6.transform.renderer.enabled = true;
		}
		if (unidad==7){
			zerarUnidade();
			u7.transform.renderer.enabled = true;
		}
		if (unidad==8){
			zerarUnidade();
			u8.transform.renderer.enabled = true;
		}
		if (unidad==9){
			zerarUnidade();
			u9.transform.renderer.enabled = true;
		}
	}
		/// <summary>
		/// Each zerar method hides one group of ten, so the caller can switch exactly one of them
		/// on afterwards.
		/// </summary>
		public virtual  void  zerarDezena (){
		d0.transform.renderer.enabled = false;
		d1.transform.renderer.enabled = false;
		d2.transform.renderer.enabled = false;
		d3.transform.renderer.enabled = false;
		d4.transform.renderer.enabled = false;
		d5.transform.renderer.enabled = false;
		d6.transform.renderer.enabled = false;
		d7.transform.renderer.enabled = false;
		d8.transform.renderer.enabled = false;
		d9.transform.renderer.enabled = false;
	}
		public virtual  void  zerarUnidade (){
		u0.transform.renderer.enabled = false;
		u1.transform.renderer.enabled = false;
		u2.transform.renderer.enabled = false;
		u3.transform.renderer.enabled = false;
		u4.transform.renderer.enabled = false;
		u5.transform.renderer.enabled = false;
		u6.transform.renderer.enabled = false;
		u7.transform.renderer.enabled = false;
		u8.transform.renderer.enabled = false;
		u9.transform.renderer.enabled = false;
	}
		public virtual  void  zerarCentenas (){
		c0.transform.renderer.enabled = false;
		c1.transform.renderer.enabled = false;
		c2.transform.renderer.enabled = false;
		c3.transform.renderer.enabled = false;
		c4.transform.renderer.enabled = false;
		c5.transform.renderer.enabled = false;
		c6.transform.renderer.enabled = false;
		c7.transform.renderer.enabled = false;
		c8.transform.renderer.enabled = false;
		c9.transform.renderer.enabled = false;
	}
		public virtual void Main (){}
}
