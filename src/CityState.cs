/*
 * Drives three gauges (public order, happiness and wealth), held as values from 0 to 1 and shown
 * as image fill amounts. Every timerBase seconds Update scans each poster tag and applies the
 * effects of every placed poster. It then lowers by 0.1 any gauge that no placed poster shielded,
 * and starts or stops the sick-crowd sound depending on wealth. Every frame it clamps the gauges,
 * applies the debug keys, feeds a sound parameter and updates the images. The stateDown flags
 * carry, within one tick, which gauges a poster has shielded.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityState : MonoBehaviour {


	public Image contentPublicOrder;
	public Image contentHappiness;
	public Image contentWealth;

	/// <summary>
	/// Set when any placed poster shields this gauge from the 0.1 decay during the current tick;
	/// all three flags are cleared at the end of each tick.
	/// </summary>
	private bool stateDownPublicOrder;
	private bool stateDownHappiness;
	private bool stateDownWealth;

	public string statePublicOrder;
	public string stateHappiness;
	public string stateWealth;

	/// <summary>
	/// Starting gauge values, which are also the live values changed by ticks and debug keys; the
	/// per-frame clamp keeps them between 0 and 1.
	/// </summary>
	public float fillAmountPublicOrder = 0.85f;
	public float fillAmountHappiness = 0.65f;
	public float fillAmountWealth = 0.85f;

	/// <summary>
	/// Seconds between poster ticks; timer counts down from this value.
	/// </summary>
	public float timerBase = 5f;
	private float timer;

	
	private FMOD.Studio.EventInstance sonJauge;
	private FMOD.Studio.EventInstance sonSick;
	/// <summary>
	/// Handle to the gauge event's "PARA01" parameter, which is written every frame.
	/// </summary>
	FMOD.Studio.ParameterInstance param;
	// Use this for initialization
	void Start () {
		// The sick-crowd instance is created here but not started; Update starts it once wealth
		// falls below 0.2.
		this.sonSick = FMODUnity.RuntimeManager.CreateInstance ("event:/Foule malade");
		this.sonJauge = FMODUnity.RuntimeManager.CreateInstance ("event:/JAUGES");
		sonJauge.start();
		sonJauge.getParameter("PARA01",out param);
		param.setValue((fillAmountPublicOrder+fillAmountHappiness)/2);
		timer = timerBase;
		// All three bars start with the same green tint, and nothing here changes their colour
		// later.
		contentPublicOrder.color = new Color(0.1f,0.7f,0.2f);
		contentHappiness.color =  new Color(0.1f,0.7f,0.2f);
		contentWealth.color =  new Color(0.1f,0.7f,0.2f);
		  
	}
	
	// Update is called once per frame
	void Update () {
		// Driven by the inverse of the average of order and happiness. With the starting 0.85 and
		// 0.65 this is 1 - 0.75 = 0.25, which replaces the 0.75 written in Start on the first
		// frame; wealth does not affect it.
		param.setValue(1-(fillAmountPublicOrder+fillAmountHappiness)/2);


		// The timer is reset to timerBase rather than carrying over the overshoot, so ticks are
		// spaced a little more than timerBase apart.
		timer -= Time.deltaTime;
		if (timer < 0) {

			// Each loop queries the objects with one tag and applies the deltas once per tick for
			// each object whose Place_The_Poster reports onBoard. For example, two placed Type1
			// posters add 0.05 to order and take 0.05 from happiness. Type1 shields order.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type1").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type1").Length > 0 && GameObject.FindGameObjectsWithTag ("Type1")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountPublicOrder +=0.025f;
					fillAmountHappiness -=0.025f;
					stateDownPublicOrder = true;
				}
			}

			// Type2 and Type3 also shield order; Type3, like Type13, trades 0.0125 of wealth and
			// 0.0125 of happiness for 0.025 of order.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type2").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type2").Length > 0 && GameObject.FindGameObjectsWithTag ("Type2")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.0125f;
					fillAmountPublicOrder += 0.0375f;
					stateDownPublicOrder = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type3").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type3").Length > 0 && GameObject.FindGameObjectsWithTag ("Type3")[i].GetComponent<Place_The_Poster> () && GameObject.FindGameObjectsWithTag ("Type3")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.0125f;
					fillAmountPublicOrder += 0.025f;
					fillAmountHappiness -= 0.0125f;
					stateDownPublicOrder = true;
				}
			}
			
			// Types 4 to 7 shield wealth. They raise it by 0.075 (Type4) or by 0.05 (Types 5 to 7)
			// and take from happiness; Types 6 and 7 take from order as well.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type4").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type4").Length > 0 && GameObject.FindGameObjectsWithTag ("Type4")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountHappiness -= 0.025f;
					fillAmountWealth += 0.075f;
					stateDownWealth = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type5").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type5").Length > 0 && GameObject.FindGameObjectsWithTag ("Type5")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountHappiness -= 0.0125f;
					fillAmountWealth += 0.05f;
					stateDownWealth = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type6").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type6").Length > 0 && GameObject.FindGameObjectsWithTag ("Type6")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth += 0.05f;
					fillAmountPublicOrder -= 0.0125f;
					fillAmountHappiness -= 0.0125f;
					stateDownWealth = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type7").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type7").Length > 0 && GameObject.FindGameObjectsWithTag ("Type7")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth += 0.05f;
					fillAmountPublicOrder -= 0.0125f;
					fillAmountHappiness -= 0.025f;
					stateDownWealth = true;
				}
			}

			// Types 8, 9, 11, 12, 15, 16, 17 and 19 shield only happiness. Most raise it by 0.025
			// (Type17 by 0.01), and several take from wealth or order.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type8").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type8").Length > 0 && GameObject.FindGameObjectsWithTag ("Type8")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.0375f;
					fillAmountPublicOrder -= 0.0375f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type9").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type9").Length > 0 && GameObject.FindGameObjectsWithTag ("Type9")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			// Types 10, 14, 18 and 21 shield both happiness and order at a cost to wealth; no tag
			// shields wealth together with another gauge.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type10").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type10").Length > 0 && GameObject.FindGameObjectsWithTag ("Type10")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountPublicOrder += 0.025f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
					stateDownPublicOrder = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type11").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type11").Length > 0 && GameObject.FindGameObjectsWithTag ("Type11")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountPublicOrder -= 0.0125f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type12").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type12").Length > 0 && GameObject.FindGameObjectsWithTag ("Type12")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.0125f;
					fillAmountPublicOrder -= 0.0125f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type13").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type13").Length > 0 && GameObject.FindGameObjectsWithTag ("Type13")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.0125f;
					fillAmountPublicOrder += 0.025f;
					fillAmountHappiness -= 0.0125f;
					stateDownPublicOrder = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type14").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type14").Length > 0 && GameObject.FindGameObjectsWithTag ("Type14")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountPublicOrder += 0.025f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
					stateDownPublicOrder = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type15").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type15").Length > 0 && GameObject.FindGameObjectsWithTag ("Type15")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountPublicOrder -= 0.0375f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type16").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type16").Length > 0 && GameObject.FindGameObjectsWithTag ("Type16")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountPublicOrder -= 0.025f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type17").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type17").Length > 0 && GameObject.FindGameObjectsWithTag ("Type17")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountHappiness += 0.01f;
					stateDownHappiness = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type18").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type18").Length > 0 && GameObject.FindGameObjectsWithTag ("Type18")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountPublicOrder += 0.025f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
					stateDownPublicOrder = true;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type19").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type19").Length > 0 && GameObject.FindGameObjectsWithTag ("Type19")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountHappiness += 0.025f;
					stateDownHappiness = true;
				}
			}

			// Type20 only lowers order and happiness and sets no flag, so it never prevents a
			// decay.
			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type20").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type20").Length > 0 && GameObject.FindGameObjectsWithTag ("Type20")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountPublicOrder -= 0.025f;
					fillAmountHappiness -= 0.025f;
				}
			}

			for(int i =0; i < GameObject.FindGameObjectsWithTag ("Type21").Length;i++){
				if(GameObject.FindGameObjectsWithTag ("Type21").Length > 0 && GameObject.FindGameObjectsWithTag ("Type21")[i].GetComponent<Place_The_Poster> ().onBoard){
					fillAmountWealth -= 0.025f;
					fillAmountPublicOrder += 0.0125f;
					fillAmountHappiness += 0.0125f;
					stateDownHappiness = true;
					stateDownPublicOrder = true;
				}
			}

			// This check reads wealth after poster effects but before decay and clamping. For
			// example, wealth at 0.25 with no wealth poster stops the sound here, then decays to
			// 0.15, and the sound starts only on the next tick.
			if(fillAmountWealth < 0.2f){
				this.sonSick.start();
			}
			else if(fillAmountWealth >= 0.2f){
				this.sonSick.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			}
						
			// Each gauge that no poster shielded this tick loses 0.1. With no posters placed,
			// order goes from 0.85 to 0.05 after eight ticks and is clamped to 0 on the ninth.
			timer = timerBase;
			if(!stateDownPublicOrder){
				fillAmountPublicOrder -=0.1f;
			}
			
			if( !stateDownHappiness){
				fillAmountHappiness -=0.1f;
			}
			
			if(! stateDownWealth){
				fillAmountWealth -=0.1f;
			}
			// Clearing the flags makes every gauge open to decay again at the start of the next
			// tick.
			stateDownPublicOrder = false;
			stateDownHappiness = false;
			stateDownWealth = false;
		}
		// Clamping runs every frame, so tick overshoot is cut off. For example, wealth at 0.98
		// raised by 0.075 stops at 1, and the excess is lost.
		if(fillAmountPublicOrder > 1){
			fillAmountPublicOrder = 1f;
		}
		if(fillAmountPublicOrder < 0.0f){
			fillAmountPublicOrder = 0.0f;
		}
		if(fillAmountHappiness > 1){
			fillAmountHappiness = 1f;
		}
		if(fillAmountHappiness < 0.0f){
			fillAmountHappiness = 0.0f;
		}
		if(fillAmountWealth > 1){
			fillAmountWealth = 1f;
		}
		if(fillAmountWealth < 0.0f){
			fillAmountWealth = 0.0f;
		}

		if (Input.GetKey (KeyCode.Y)) {
			fillAmountWealth = 0;
			fillAmountPublicOrder = 0;
			fillAmountHappiness = 0;
		}
		if (Input.GetKey (KeyCode.U)) {
			fillAmountWealth = 0.5f;
			fillAmountPublicOrder = 0.5f;
				fillAmountHappiness = 0.5f;
			}
		if (Input.GetKey (KeyCode.I)) {
			fillAmountWealth = 1;
			fillAmountPublicOrder = 1;
					fillAmountHappiness = 1;
				}

		// The images show the clamped values, and fillAmount uses the same 0 to 1 range.
		contentPublicOrder.fillAmount =fillAmountPublicOrder;
		contentHappiness.fillAmount = fillAmountHappiness;
		contentWealth.fillAmount = fillAmountWealth;
	}

	void OnDestroy () {
		sonJauge.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		sonSick.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		sonJauge.release();
		sonSick.release();
	}
}
