/*
 * Value converters for XAML bindings that turn bound strings into display text: health-authority
 * labels into codes from Constants, minute counts into "HH:MM" or an Italian duration, and
 * emergency-room type names into one-letter codes. Each Convert first checks that the value is a
 * string. When the value is not a string, does not match or cannot be parsed, it returns an empty
 * string or "Valore non valido".
 */
using Microsoft.Maui.Controls;
using System;
using System.Globalization;

namespace SyroRa.Views.Converters
{
    public class AslNameToCodeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a string exactly equal to one of the labels matches, case and spaces included,
            // so "asl 1 - sassari", any other text, a non-string or null all fall to the
            // empty-string default.
            return value switch
            {
                "ASL 1 - Sassari" => Constants.ASL1_SASSARI,
                "ASL 2 - Gallura" => Constants.ASL2_GALLURA,
                "ASL 3 - Nuoro" => Constants.ASL3_NUORO,
                "ASL 4 - Ogliastra" => Constants.ASL4_OGLIASTRA,
                "ASL 5 - Oristano" => Constants.ASL5_ORISTANO,
                "ASL 6 - Medio Campidano" => Constants.ASL6_MEDIOCAMPIDANO,
                "ASL 7 - Sulcis" => Constants.ASL7_SULCIS,
                "ASL 8 - Cagliari" => Constants.ASL8_CAGLIARI,
                "ARNAS G. Brotzu" => Constants.ARNAS_BROTZU,
                "AOU Sassari" => Constants.AOU_SASSARI,
                "AOU Cagliari" => Constants.AOU_CAGLIARI,
                _ => ""
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non serve per il binding
            return "";
        }
    }
    public class MinutesToHoursConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a string of digits; an int-typed value fails the type pattern and
            // gets the fallback text. Example: "135" gives 135 / 60 = 2 and 135 % 60 = 15, so
            // "02:15".
            if (value is string minutesString && int.TryParse(minutesString, out int minutes))
            {
                int hours = minutes / 60;
                int mins = minutes % 60;
                // D2 pads to at least two digits but never truncates, so "6000" gives "100:00".
                return $"{hours:D2}:{mins:D2}"; // Culture invariant
            }

            return "Valore non valido"; // Gestione del caso in cui il valore non è convertibile
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non serve per il binding
            return "";
        }
    }
    public class MinutesToHoursTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string minutesString && int.TryParse(minutesString, out int minutes))
            {
                // Up to 59 the text holds minutes only, so "45" gives "45 minuti", while "60"
                // takes the else branch and gives "1 ore e 0 minuti".
                if (minutes <= 59)
                {
                    return $"{minutes} minuti"; // Culture invariant
                }
                else
                {
                    int hours = minutes / 60;
                    int mins = minutes % 60;
                    return $"{hours} ore e {mins} minuti"; // Culture invariant
                }
            }

            return string.Empty; // Gestione del caso in cui il valore non è convertibile
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Because this throws, the converter can only be used on one-way bindings.
            throw new NotImplementedException();
        }
    }
    public class MinutesToTimeFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string input)
            {
                try
                {
                    // Example: "135 min" yields 135 and then "02:15"; any text ExtractMinutes
                    // rejects arrives as a FormatException.
                    int totalMinutes = ExtractMinutes(input);
                    int hours = totalMinutes / 60;
                    int minutes = totalMinutes % 60;
                    return $"{hours:D2}:{minutes:D2}"; // Culture invariant
                }
                catch (FormatException)
                {
                    return "Valore non valido";
                }
            }

            return "Valore non valido";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private int ExtractMinutes(string input)
        {
            // Cerca il formato "XXX min"
            if (input.EndsWith(" min"))
            {
                // The suffix must follow a space, so "135min" fails EndsWith and throws. Trim
                // allows extra spaces before the number: "  135 min" becomes "135".
                input = input.Replace(" min", "").Trim();
                if (int.TryParse(input, out int minutes))
                {
                    return minutes;
                }
            }

            // Reached both when the suffix is missing and when the text left after removing it is
            // not an integer, as in "abc min".
            throw new FormatException("La stringa non è nel formato corretto.");
        }
    }
    public class ProntoSoccorsoTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string input)
            {
                // Matching is exact and upper-case only, so "Generale" or any other value gives an
                // empty string.
                return input switch
                {
                    "GENERALE" => "G",
                    "PEDIATRICO" => "P",
                    "SPECIALISTICO" => "S",
                    _ => ""
                };

            }

            return "";

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non serve per il binding
            return "";
        }
    }
}
