/*
 * Stand-in for the I2 Localize component: puts its term's text in the current language, with the
 * parameters of a LocalizationParamsManager on the same object, into the object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        public string Term;

        void OnEnable()
        {
            OnLocalize();
        }

        public void OnLocalize(bool Force = false)
        {
            var label = GetComponent<Text>();
            if (label == null)
                return;
            var translation = LocalizationManager.GetTermTranslation(Term);
            LocalizationManager.ApplyLocalizationParams(ref translation, GetComponent<LocalizationParamsManager>());
            label.text = translation;
        }
    }
}
