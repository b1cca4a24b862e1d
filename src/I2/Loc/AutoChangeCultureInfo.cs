/*
 * Turns on the localization manager's culture-info switching once, when the component starts.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
	public class AutoChangeCultureInfo : MonoBehaviour {

		public AutoChangeCultureInfo(){}

		public void Start()
		{ 
			LocalizationManager.EnableChangingCultureInfo(true);
		}

	}
}
