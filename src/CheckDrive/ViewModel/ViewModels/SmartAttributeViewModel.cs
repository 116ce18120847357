/*
 * Wraps one SmartAttribute for display, passing its raw fields through and adding translated texts
 * for name, optimum and description. Description is built once in ProcessValues and rebuilt when
 * the language changes. UpdateSmartAttribute swaps in fresh readings and re-announces the value
 * properties. Temperature values are converted to Fahrenheit when the setting asks for it.
 */
using AlbeLix.ViewModels;
using AbLanguage.Interface;
using AbLog.Commons.Interfaces;
using Controller.SmartData;
using CheckDrive.Helpers;
using System;

namespace CheckDrive.ViewModel.ViewModels
{
    public class SmartAttributeViewModel : BaseViewModel
    {
        private readonly IAbLog _log;
        private readonly ILanguage _language;
        private const string _nameTranslationPrefix = "CheckDrive.SmartAttribute.";
        private SmartAttribute _smartAttribute;
        private string _description;

        /// <summary>
        /// Key from the attribute type's enum name, e.g. Temperature gives
        /// "CheckDrive.SmartAttribute.Temperature".
        /// </summary>
        public string Name => _language.GetTranslation(_nameTranslationPrefix + Enum.GetName(typeof(SmartAttributeType), _smartAttribute.Type));

        public string ValueString
        {
            get
            {
                // A Value of 0 falls back to the RawValue text; any other value is shown as its
                // number.
                var valueString = _smartAttribute.Value != 0 ? _smartAttribute.Value.ToString() : _smartAttribute.RawValue;

                if (_smartAttribute.Type == SmartAttributeType.Temperature)
                {
                    return ConvertTemperature(valueString);
                }

                return valueString;
            }
        }
        public string OptimalValue => _language.GetTranslation($"{_optimumTranslationPrefix}{_smartAttribute.OptimumSetting}");
        public byte Value => _smartAttribute.Value;
        public SmartAttributeType Type => _smartAttribute.Type;
        public string RawValue
        {
            get
            {
                if (_smartAttribute.Type == SmartAttributeType.Temperature)
                {
                    return ConvertTemperature(_smartAttribute.RawValue);
                }
                return _smartAttribute.RawValue;
            }
        }
        public byte Status => _smartAttribute.Status;
        public byte Worst => _smartAttribute.Worst;
        public byte Threshold => _smartAttribute.Threshold;
        public string HexId => _smartAttribute.HexId;
        public bool IsCritical { get; private set; }
        public byte Id => _smartAttribute.Id;
        public string Description
        {
            get => _description;
            private set => SetProperty(ref _description, value);
        }

        private const string _descriptionTranslationPrefix = "CheckDrive.Smart.";
        private const string _optimumTranslationPrefix = "CheckDrive.OptimumSetting.";

        public SmartAttributeViewModel(IAbLog log, ILanguage language, SmartAttribute smartAttribute)
        {
            _log = log;
            _language = language;
            _smartAttribute = smartAttribute;
            // Subscribes before ProcessValues so later language changes rebuild Description.
            _language.LanguageChanged += LanguageChanged;
            ProcessValues();
        }

        /// <summary>
        /// Only the value properties are re-announced. Description, Name and the identifiers keep
        /// what they showed for the first attribute until a language change rebuilds Description.
        /// </summary>
        public void UpdateSmartAttribute(SmartAttribute smartAttribute)
        {
            _smartAttribute = smartAttribute;
            InvokePropertyChanged(nameof(RawValue));
            InvokePropertyChanged(nameof(Status));
            InvokePropertyChanged(nameof(Worst));
            InvokePropertyChanged(nameof(Threshold));
            InvokePropertyChanged(nameof(IsCritical));
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(ValueString));
            InvokePropertyChanged(nameof(OptimalValue));
        }

        private void ProcessValues()
        {
            // Writes the field, not the property, so the text is assembled without a change notice
            // per step; one notice is raised at the end.
            _description = _language.GetTranslation($"{_descriptionTranslationPrefix}{_smartAttribute.HexId}");

            if (IsCritical)
            {
                _description += $" {_language.GetTranslation("CheckDrive.IsCritical")}";
            }

            // Only the two directional settings add a hint, e.g. AsLowAsPossible appends the
            // "CheckDrive.ShouldBe.AsLowAsPossible" translation; every other setting adds nothing.
            switch (_smartAttribute.OptimumSetting)
            {
                case OptimumSetting.AsHighAsPossible:
                case OptimumSetting.AsLowAsPossible:
                    _description += $" {_language.GetTranslation($"CheckDrive.ShouldBe.{_smartAttribute.OptimumSetting}")}";
                    break;
                default:
                    break;
            }

            InvokePropertyChanged(nameof(Description));
        }

        private void LanguageChanged(AbLanguage.Model.LanguageMeta newLanguage)
        {
            ProcessValues();
            InvokePropertyChanged(nameof(Description));
            InvokePropertyChanged(nameof(OptimalValue));
            InvokePropertyChanged(nameof(Name));
        }

        /// <summary>
        /// Reads the text as a whole number and uses integer arithmetic, so 25 gives 225 / 5 + 32 =
        /// 77, and 37 gives 333 / 5 = 66, plus 32 = 98. Without the setting the text is returned
        /// unchanged.
        /// </summary>
        private string ConvertTemperature(string valueString)
        {
            if (App.Settings.ShowFahrenheit)
            {
                valueString = ((int.Parse(valueString) * 9 / 5) + 32).ToString();
            }

            return valueString;
        }
    }
}
