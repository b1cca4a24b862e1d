/*
 * Defines a serializable term wrapper that converts implicitly to and from string. Converting it
 * to string translates the term with its right-to-left settings and then substitutes parameters.
 */
using UnityEngine;
using System;

namespace I2.Loc
{
	#region Custom Types

	[Serializable]
	public struct LocalizedString
	{
		public string mTerm;
		/// <summary>
		/// This flag and mRTL_ConvertNumbers are passed negated to GetTermTranslation, so their
		/// default false values request the right-to-left fix and set the ignore-numbers argument
		/// to true.
		/// </summary>
		public bool mRTL_IgnoreArabicFix;
		public int mRTL_MaxLineLength;
		public bool mRTL_ConvertNumbers;


		// Implicit cast to string: Allows to pass this class as string or assign to a string
		public static implicit operator string(LocalizedString s)
		{ return s.ToString (); }

		// Implicit cast from string: this allows to assign a string to this parameter
		public static implicit operator LocalizedString(string term)
		{ return new LocalizedString{mTerm=term}; }


		// for strings
		public override string ToString ()
		{
			// Get Translation
			string Result = LocalizationManager.GetTermTranslation (mTerm, !mRTL_IgnoreArabicFix, mRTL_MaxLineLength, !mRTL_ConvertNumbers);

			// Replace Parameters
			LocalizationManager.ApplyLocalizationParams (ref Result, null);

			return Result;
		}

	}
	#endregion

}
