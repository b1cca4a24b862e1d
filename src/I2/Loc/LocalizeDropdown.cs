/*
 * Rebuilds a UI Dropdown's option list from a list of localization terms, translating each one
 * into the current language. Start subscribes to the manager's localize event and OnDestroy
 * unsubscribes. That event and OnEnable both go through OnLocalize, which skips inactive objects
 * or an unset language before calling UpdateLocalization.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


namespace I2.Loc
{
	[AddComponentMenu( "I2/Localization/Localize Dropdown" )]
	public class LocalizeDropdown : MonoBehaviour
	{
		public List<string> _Terms = new List<string>();

		public LocalizeDropdown(){}

		#region UnityMessages

		public void Start()
		{ 
			LocalizationManager.OnLocalizeEvent += OnLocalize;
			OnLocalize(); 
		}

		public void OnDestroy()
		{
			LocalizationManager.OnLocalizeEvent -= OnLocalize;
		}

		void OnEnable()
		{ 
			OnLocalize(); 
		}

		#endregion


		#region OnLocalize

		public void OnLocalize()
		{
			if( !enabled || gameObject == null || !gameObject.activeInHierarchy)
				return;
			if (string.IsNullOrEmpty(LocalizationManager.CurrentLanguage))
				return;

			UpdateLocalization();
		}

		public void UpdateLocalization()
		{
			var dropDown = GetComponent<Dropdown>();
			if (dropDown==null)
				return;

			// Options are cleared and rebuilt in _Terms order, and the selected index is left
			// unchanged, so after a language change the selection still points at the same term;
			// RefreshShownValue then redraws the caption.
			dropDown.options.Clear();

			foreach (string key in _Terms)
			{
				string translation = LocalizationManager.GetTermTranslation(key);
				dropDown.options.Add(new Dropdown.OptionData(translation));
			}

			dropDown.RefreshShownValue();
		}

		#endregion
	}
}
