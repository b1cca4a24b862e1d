/*
 * Stand-in for the I2 localization core (on no registry): the languages, their culture codes and
 * the terms come from Resources/Languages.csv (';'-separated: a line of language names, a line of
 * codes, then a term and its text in each language per line). Parameters are written {[NAME]}.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSourceData
    {
        public List<string> languages;
        public List<string> codes;
        public readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>();
    }

    public static class LocalizationManager
    {
        public static readonly List<LanguageSourceData> Sources = new List<LanguageSourceData>();
        public static readonly List<ILocalizationParamsManager> ParamManagers = new List<ILocalizationParamsManager>();
        public static event Action OnLocalizeEvent;
        static string currentLanguage;
        static bool changeCultureInfo;

        public static void UpdateSources()
        {
            var lines = Resources.Load<TextAsset>("Languages").text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            var source = new LanguageSourceData { languages = lines[0].Split(';').Skip(1).ToList(), codes = lines[1].Split(';').Skip(1).ToList() };
            foreach (var cells in lines.Skip(2).Select(line => line.Split(';')))
                source.terms[cells[0]] = cells.Skip(1).ToArray();
            Sources.Clear();
            Sources.Add(source);
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            if (Sources.Count == 0)
                UpdateSources();
            return Sources.SelectMany(s => s.languages).Distinct().ToList();
        }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion, bool Initialize, bool SkipDisabled)
        {
            return GetAllLanguages().Contains(Language);
        }

        // The first language until one is set; setting one re-localizes everything.
        public static string CurrentLanguage
        {
            get => currentLanguage ??= GetAllLanguages().FirstOrDefault();
            set
            {
                currentLanguage = value;
                ApplyCulture();
                LocalizeAll(true);
            }
        }

        // The data's languages are all written left to right.
        public static bool IsRight2Left => false;

        public static void EnableChangingCultureInfo(bool bEnable)
        {
            changeCultureInfo = bEnable;
            ApplyCulture();
        }

        static void ApplyCulture()
        {
            var source = Sources.FirstOrDefault(s => s.languages.Contains(CurrentLanguage));
            if (changeCultureInfo && source != null)
                CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo(source.codes[source.languages.IndexOf(CurrentLanguage)]);
        }

        // The term's text in the current language, or null for an unknown term.
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            var language = CurrentLanguage;
            foreach (var source in Sources)
                if (Term != null && source.terms.TryGetValue(Term, out var texts) && source.languages.Contains(language))
                    return texts[source.languages.IndexOf(language)];
            return null;
        }

        // Fills each {[NAME]} from the local source, else from the first global one that has it.
        public static void ApplyLocalizationParams(ref string translation, ILocalizationParamsManager local)
        {
            if (translation == null)
                return;
            translation = Regex.Replace(translation, @"\{\[(.*?)\]\}", match =>
                local?.GetParameterValue(match.Groups[1].Value)
                ?? ParamManagers.Select(p => p.GetParameterValue(match.Groups[1].Value)).FirstOrDefault(v => v != null)
                ?? match.Value);
        }

        public static void LocalizeAll(bool Force = false)
        {
            foreach (var localize in UnityEngine.Object.FindObjectsOfType<Localize>())
                localize.OnLocalize(Force);
            OnLocalizeEvent?.Invoke();
        }
    }
}
