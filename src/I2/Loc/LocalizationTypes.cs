/*
 * Shared localization types: a contract for loading assets from bundles, enums for term kinds,
 * auto-translation flags, spreadsheet update modes and input or plural variants, and a struct that
 * carries one translation request with its target language codes and results.
 */
namespace I2.Loc
{
	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T>(string path) where T : UnityEngine.Object;
	}

	public enum TranslationFlag : byte
	{
		AutoTranslated_Normal = 1,
		AutoTranslated_Touch = 2,
		/// <summary>
		/// 255 sets every bit of the byte, so it covers both the Normal and Touch values.
		/// </summary>
		AutoTranslated_All = 255
	}

	public struct TranslationRequest
	{
		public string Term;
		public string Text;
		public string LanguageCode;
		public string[] TargetLanguagesCode;
		public string[] Results;
	}

	public enum eLanguageDataFlags
	{
		DISABLED = 1
	}

	public enum eSpreadsheetUpdateMode
	{
		None = 0,
		Replace = 1,
		Merge = 2,
		AddNewTerms = 3
	}

	public enum eTermType
	{
		Text = 0,
		Font = 1,
		Texture = 2,
		AudioClip = 3,
		GameObject = 4,
		Sprite = 5,
		Material = 6,
		Object = 7
	}

	public enum eTransTag_Input
	{
		Any = 0,
		PC = 1,
		Touch = 2
	}

	public enum eTransTag_Plural
	{
		Any = 0,
		Zero = 1,
		One = 2,
		Many = 3
	}
}

namespace I2.Loc.SimpleJSON
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7
	}
}
