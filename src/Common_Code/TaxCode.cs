using System;
using System.Text;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Reads a UK employee's tax code - what the code means, and whether it is something the office could actually
    /// have keyed in.
    ///
    /// A code that is not understood is reported as not understood rather than guessed at.
    /// </summary>
    public static class TaxCode {
        /// <summary>Longest string worth offering.</summary>
        public const int MaximumLength = 12;

        /// <summary>The region of a code with no region prefix.</summary>
        public const string RestOfUk = "UK";

        /// <summary>"S" in front of a code means the Scottish rates apply to it.</summary>
        public const string Scotland = "Scotland";

        /// <summary>"C" in front of a code means the Welsh rates apply to it.</summary>
        public const string Wales = "Wales";

        /// <summary>
        /// Works a tax code out from whatever was typed into it, and says what it means or why it could not be
        /// worked out. Never throws - a half-typed code is the normal state of the field on the way in, and the
        /// answer to it is "not recognised yet", not an exception.
        ///
        /// Anything that is not a letter or a digit is ignored. A W1 / M1 / X marker on the end is taken off before
        /// the code itself is worked out - 1257L W1 and 1257LW1 are the same code - and a code with only the marker
        /// on it has nothing left, which is reported rather than guessed at. An "S" or "C" in front of a code marks
        /// it Scottish or Welsh.
        /// </summary>
        public static Parsed Parse(string typed) {
            Parsed result = new Parsed { Typed = typed, Normalised = string.Empty, Region = RestOfUk };

            string code = StripToLettersAndDigits(typed);
            if (code.Length == 0) {
                result.IsBlank = true;
                result.Problem = "No tax code has been entered.";
                return result;
            }

            // The marker is taken off before the region prefix, so "S1257LW1" becomes "S1257L" and
            // then "1257L" in Scotland.
            code = TakeOffBasisMarker(code, result);

            if (code.Length == 0) {
                result.Problem = "'" + Trimmed(typed) + "' is only a Week 1 / Month 1 marker, not a tax code.";
                return result;
            }

            // A lone S or C is caught here because TakeOffRegionPrefix leaves single letters
            // alone, and "S" alone would otherwise fall through to the general error.
            if (code == "S" || code == "C") {
                result.Problem = "'" + Trimmed(typed) + "' is only a prefix. A full code follows it, for example S1257L.";
                return result;
            }

            code = TakeOffRegionPrefix(code, result);

            // The order matters. Flat-rate codes such as "0T" and "NT" are matched before the
            // allowance reader, which would otherwise read "0T" as an allowance with a T suffix.
            if (ReadFlatRateCode(code, result) || ReadKCode(code, result) || ReadAllowanceCode(code, result)) {
                result.IsValid = true;
                // The stored form has the region prefix put back in front and no basis marker, so
                // "s 1257l w1" is stored as "S1257L".
                result.Normalised = Prefix(result.Region) + code;
                return result;
            }

            result.Problem = "'" + Trimmed(typed) + "' is not a tax code. Codes are an amount and a letter (1257L), "
                + "a K and an amount (K475), 0T, BR, D0, D1, or NT - any of them with an S or C in front.";
            return result;
        }

        /// <summary>
        /// What to store for what the office typed - the code written the way it should be stored.
        ///
        /// An empty result for a blank entry. Anything the parser did not recognise is returned as typed rather
        /// than cleaned away, so saving does not silently rewrite what somebody entered.
        /// </summary>
        public static string ToStored(string typed) {
            Parsed parsed = Parse(typed);
            if (parsed.IsBlank) return string.Empty;
            // A code that is not recognised is kept as typed, apart from surrounding spaces, not
            // upper-cased or stripped.
            return parsed.IsValid ? parsed.Normalised : Trimmed(typed);
        }

        /// <summary>True while <see cref="Parse"/> has recognised the code.</summary>
        public static bool IsValid(string typed) {
            return Parse(typed).IsValid;
        }

        private static string StripToLettersAndDigits(string typed) {
            if (string.IsNullOrEmpty(typed)) return string.Empty;

            StringBuilder stripped = new StringBuilder(typed.Length);
            foreach (char character in typed) {
                // Spaces round a code, dots in one - "S 1257L", "1257L." - cannot be part of it.
                if (char.IsLetterOrDigit(character)) stripped.Append(char.ToUpperInvariant(character));
            }

            return stripped.ToString();
        }

        /// <summary>
        /// Takes a W1 / M1 / W1M1 / M1W1 / X marker off the end of the code and records that it was there.
        /// </summary>
        private static string TakeOffBasisMarker(string code, Parsed parsed) {
            // Longer markers come first, so "W1M1" is not mistaken for an "M1" ending that would
            // leave "W1" on the code.
            string[] markers = { "W1M1", "M1W1", "W1", "M1", "X" };
            foreach (string marker in markers) {
                // The marker must have something in front of it. Example: "1257LX" gives "1257L".
                // A trailing X is always taken as a marker, so no code ending in X reaches the
                // readers.
                if (code.Length > marker.Length && code.EndsWith(marker, StringComparison.Ordinal)) {
                    parsed.NonCumulativeMarker = true;
                    return code.Substring(0, code.Length - marker.Length);
                }

                // The whole code being a marker gives an empty string, which Parse reports as a
                // marker with no code.
                if (code.Length == marker.Length && code == marker) {
                    parsed.NonCumulativeMarker = true;
                    return string.Empty;
                }
            }

            return code;
        }

        /// <summary>
        /// Takes an "S" or a "C" off the front of the code and records which region comes with it. A lone letter
        /// is left alone.
        /// </summary>
        private static string TakeOffRegionPrefix(string code, Parsed parsed) {
            // A single letter is kept whole, so "S" and "C" alone can still be reported as
            // prefixes only.
            if (code.Length < 2) return code;

            // Any S or C in front is taken as a region prefix, so "SBR" reads as BR in Scotland.
            if (code[0] == 'S') {
                parsed.Region = Scotland;
                return code.Substring(1);
            }

            if (code[0] == 'C') {
                parsed.Region = Wales;
                return code.Substring(1);
            }

            return code;
        }

        /// <summary>
        /// The prefix that marks a region on a stored code - "S" for Scotland, "C" for Wales, nothing for the rest
        /// of the UK.
        /// </summary>
        private static string Prefix(string region) {
            if (region == Scotland) return "S";
            if (region == Wales) return "C";
            return string.Empty;
        }

        /// <summary>
        /// The flat-rate codes - BR, D0 to D3, NT - and a bare 0T.
        ///
        /// BR and the D codes tax the whole amount at one rate, so there is no tax-free allowance. NT says no tax is
        /// to be deducted. 0T is an allowance of nothing with the usual rate bands.
        /// </summary>
        private static bool ReadFlatRateCode(string code, Parsed parsed) {
            string where = RegionWords(parsed.Region);

            if (code == "BR") {
                parsed.FreePayAnnual = 0;
                parsed.Meaning = "Every pound taxed at the basic rate" + where + ", with no tax-free allowance.";
                return true;
            }

            if (code == "D0" || code == "D1" || code == "D2" || code == "D3") {
                parsed.FreePayAnnual = 0;
                parsed.Meaning = "Every pound taxed at one of the higher rates" + where + ", with no tax-free allowance.";
                return true;
            }

            if (code == "NT") {
                // NT sets no allowance, so FreePayAnnual stays null rather than 0.
                parsed.Meaning = "No tax to be deducted at all.";
                return true;
            }

            if (code == "0T") {
                parsed.FreePayAnnual = 0;
                parsed.Meaning = "No tax-free allowance" + where + ", but the usual rate bands rather than one flat rate.";
                return true;
            }

            return false;
        }

        /// <summary>
        /// K codes - the amount is added to taxable pay over the year rather than given as an allowance.
        /// </summary>
        private static bool ReadKCode(string code, Parsed parsed) {
            // A K code needs at least one digit after the K. ReadAmount then allows up to four.
            if (code.Length < 2 || code[0] != 'K') return false;

            int amount;
            if (!ReadAmount(code.Substring(1), out amount)) return false;

            parsed.AddedToPayAnnual = AnnualValue(amount);
            parsed.Meaning = Money(AnnualValue(amount)) + " added to taxable pay over a year" + RegionWords(parsed.Region)
                + " - an allowance already used up, or something taxed through the code.";
            return true;
        }

        /// <summary>
        /// Amount-and-letter codes - an allowance over the year, with what the last letter says goes with it:
        ///
        ///   L   the standard personal allowance.
        ///   M   including 10% of a partner's allowance, transferred to them.
        ///   N   with 10% of their allowance transferred away to a partner.
        ///   T   with other items in the calculation.
        ///
        /// Any other last letter is refused rather than read as an allowance.
        /// </summary>
        private static bool ReadAllowanceCode(string code, Parsed parsed) {
            if (code.Length < 2) return false;

            // Only the last character is read as the suffix. Everything before it must be the
            // amount.
            char basis = code[code.Length - 1];
            string basisWords;
            switch (basis) {
                case 'L':
                    basisWords = "the standard personal allowance";
                    break;
                case 'M':
                    basisWords = "including 10% of a partner's allowance, transferred to them";
                    break;
                case 'N':
                    basisWords = "with 10% of their allowance transferred away to a partner";
                    break;
                case 'T':
                    basisWords = "with other items in the calculation";
                    break;
                default:
                    return false;
            }

            int amount;
            if (!ReadAmount(code.Substring(0, code.Length - 1), out amount)) return false;

            parsed.FreePayAnnual = AnnualValue(amount);
            parsed.Meaning = Money(AnnualValue(amount)) + " of pay free of tax over a year" + RegionWords(parsed.Region)
                + " - " + basisWords + ".";
            return true;
        }

        /// <summary>
        /// The amount in a code: one to four digits and nothing else.
        /// </summary>
        private static bool ReadAmount(string digits, out int amount) {
            amount = 0;
            // More than four digits are refused, so the largest amount is 9999.
            if (digits.Length == 0 || digits.Length > 4) return false;

            foreach (char character in digits) {
                if (character < '0' || character > '9') return false;
            }

            return int.TryParse(digits, out amount);
        }

        // The amount times ten plus nine - 1257 is worth 12,579 over a year - and 0 is exactly 0.
        private static double AnnualValue(int amount) {
            // Example: 1257 gives 12579, and 0 gives 0 rather than 9.
            return amount == 0 ? 0 : amount * 10 + 9;
        }

        private static string RegionWords(string region) {
            if (region == Scotland) return " at the Scottish rates";
            if (region == Wales) return " at the Welsh rates";
            return string.Empty;
        }

        private static string Money(double amount) {
            // Whole pounds only.
            return "£" + amount.ToString("N0");
        }

        private static string Trimmed(string typed) {
            return typed == null ? string.Empty : typed.Trim();
        }

        /// <summary>What was worked out from a tax code - read it back with the numbers, or with the reason.</summary>
        public sealed class Parsed {
            public string Typed;         // what the office entered
            public bool IsValid;         // false while the code is not (yet) a recognisable one
            public bool IsBlank;         // nothing entered - not the same as a mistake
            public string Normalised;    // the code as stored
            public string Region;        // UK / Scotland / Wales

            public bool NonCumulativeMarker; // a W1 / M1 / X marker was on it

            public double? FreePayAnnual;    // tax-free allowance over a year, where the code gives one
            public double? AddedToPayAnnual; // a K code - pay added over a year instead

            public string Problem;       // what is wrong with it, when not valid
            public string Meaning;       // what it works out to, when valid
        }
    }
}
