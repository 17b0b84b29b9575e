/*
 * Validates user-entered strings for WPF data binding. Null or empty input passes, and more than
 * 30 characters fails. Otherwise every encoded byte must be a printable ASCII character other than
 * space.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Text;

namespace CalvaTo
{
    public class UserStringValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return ValidationResult.ValidResult;
            }

            string s = value.ToString();
            if (string.IsNullOrEmpty(s))
            {
                return ValidationResult.ValidResult;
            }

            // The limit counts UTF-16 chars, not encoded bytes.
            if (30 < s.Length)
            {
                return new ValidationResult(false, "Up to 30 characters.");
            }

            try
            {
                // Checks the bytes from the system ANSI code page rather than the string's chars.
                // A character that the code page cannot hold throws rather than becoming '?'.
                foreach (byte ch in Encoding.GetEncoding(Encoding.Default.CodePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback).GetBytes(s))
                {
                    // Space, control bytes and any byte of 0x80 or above fall outside this range
                    // and fail.
                    if (0x21 <= ch && ch <= 0x7E)
                    {
                        continue;
                    }
                    return new ValidationResult(false, "Illegal character.");
                }
            }
            catch (Exception)
            {
                // Characters the code page cannot encode land here and get the same message as a
                // bad byte.
                return new ValidationResult(false, "Illegal character.");
            }

            return ValidationResult.ValidResult;
        }
    }
}
