/*
 * Registers the object as a global parameter source while it is enabled and re-localizes
 * everything when it registers; the Contains check keeps duplicate entries out. Subclasses
 * override GetParameterValue, whose base version returns null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace I2.Loc
{
	public class RegisterGlobalParameters : MonoBehaviour, ILocalizationParamsManager
	{
		public virtual void OnEnable()
		{
			if (!LocalizationManager.ParamManagers.Contains(this))
			{
				LocalizationManager.ParamManagers.Add(this);
				LocalizationManager.LocalizeAll(true);
			}
		}

		public virtual void OnDisable()
		{
			LocalizationManager.ParamManagers.Remove(this);
		}
			

		public virtual string GetParameterValue (string ParamName)
		{ return null; }
	}
}
