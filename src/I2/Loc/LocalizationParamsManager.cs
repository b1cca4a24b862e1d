/*
 * Holds name/value pairs on one object that localized text can read as parameters.
 * GetParameterValue searches linearly by name and returns null when there is no match.
 * SetParameterValue updates the first matching entry or appends a new one. By default it then
 * re-runs localization on a Localize component on the same object, so the new value shows at once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		string GetParameterValue( string Param );
	}

	public class LocalizationParamsManager : MonoBehaviour , ILocalizationParamsManager
	{
		[System.Serializable]
		public struct ParamValue
		{
			public string Name;
			public string Value;
		}

		[SerializeField]
		public List<ParamValue> _Params = new List<ParamValue>();


		#region ParamManager

		public string GetParameterValue(string ParamName)
		{
			if (_Params!=null)
				for (int i=0, imax=_Params.Count; i<imax; ++i)
					if (_Params[i].Name == ParamName)  return _Params[i].Value;
			return null;
		}

		public void SetParameterValue( string ParamName, string ParamValue, bool localize=true)
		{
			bool found = false;
			for (int i = 0, imax=_Params.Count; i < imax; ++i)
				if (_Params[i].Name == ParamName)
				{
					// ParamValue is a struct, so the entry is copied out, changed and written
					// back; assigning Value through the list indexer directly would not compile.
					ParamValue P =  _Params[i];
					P.Value = ParamValue;
					_Params[i] = P;
					found = true;
					break;
				}
			if (!found)
				_Params.Add( new ParamValue{ Name = ParamName, Value = ParamValue } );


			// Localization can be skipped by calling SetParameterValue(...,localize:false)
			if (localize)
				OnLocalize ();
		}

		// This will force the localization again, immediately updating the param values
		public void OnLocalize()
		{
			var lmLocalizeText = GetComponent<Localize>();
			if (lmLocalizeText!=null) 
				lmLocalizeText.OnLocalize( true );
		}
		#endregion
			
	}
}
