using System;
using System.Configuration;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Turning a telephone number a user has on screen into something the call handler can
    /// take, and describing the handler the way support needs to hear about it.
    /// </summary>
    public static class TelephoneDial
    {
        /// <summary>Anything with fewer digits than this is refused rather than sent.</summary>
        public const int FewestDigits = 3;

        /// <summary>The URI scheme used when none is configured. Kept overridable so support
        /// do not need a rebuild if a given PC is registered under another scheme.</summary>
        public const string DefaultScheme = "tel";

        /// <summary>The scheme a telephone handler registers under, from
        /// Telephone.DialScheme in the application's config file - absent, empty or unreadable gives 'tel'.</summary>
        public static string Scheme()
        {
            // Trimmed back to the default when absent or blank. A colon and anything after it
            // is dropped, so a handler is never handed a doubled URI if someone writes "tel:"
            // rather than "tel".
            string configured;
            try
            {
                string raw = ConfigurationManager.AppSettings["Telephone.DialScheme"];
                // A missing key becomes "" so it falls through to the default scheme below.
                configured = raw == null ? "" : Convert.ToString(raw, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure reading the config file gives the default rather than stopping a
                // call.
                return DefaultScheme;
            }

            if (string.IsNullOrWhiteSpace(configured))
            {
                return DefaultScheme;
            }

            string scheme = configured.Trim();
            int colon = scheme.IndexOf(':');
            // Only a colon after at least one character is cut at; a value starting with ":" is
            // kept whole and then trimmed.
            if (colon > 0)
            {
                scheme = scheme.Substring(0, colon);
            }
            scheme = scheme.Trim();
            return scheme.Length == 0 ? DefaultScheme : scheme;
        }
        /// <summary>
        /// The digits a telephone number on screen reduces to, with the '+' of an international
        /// number kept because it is part of how the handler is to read the number.
        ///
        /// Anything from a '/' or ',' onwards is dropped before anything else is done, so an
        /// extension chained after the number is not dialled along with it.
        ///
        /// A bracketed lone zero, as in (020) is not, is removed; 01234 56789 is left alone:
        /// only a bracketed 0 is removed, and only when it is exactly one digit.
        /// </summary>
        public static string Digits(string typed)
        {
            if (string.IsNullOrWhiteSpace(typed))
            {
                return "";
            }

            string working = typed.Trim();

            // The cut happens first, so "01234 567890/22" loses "/22" before any digits are
            // gathered.
            int chain = working.IndexOfAny(new char[] { '/', ',' });
            if (chain >= 0)
            {
                working = working.Substring(0, chain);
            }

            // The bracketed zero is removed before digits are collected; afterwards it could no
            // longer be told apart from the rest of the number.
            working = RemoveTrunkZero(working);

            // The plus is noted before non-digits are stripped, as stripping would lose it. Only a
            // leading plus counts.
            bool international = working.TrimStart().StartsWith("+");

            StringBuilder sb = new StringBuilder(working.Length);
            foreach (char c in working)
            {
                if (char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }

            if (sb.Length == 0)
            {
                return "";
            }

            // "+44 (0)20 7946 0000" gives "+442079460000".
            return international ? "+" + sb : sb.ToString();
        }

        private static string RemoveTrunkZero(string working)
        {
            int open = working.IndexOf('(');
            while (open >= 0)
            {
                // An unclosed bracket stops the scan and leaves the rest of the string as it is.
                int close = working.IndexOf(')', open + 1);
                if (close < 0)
                {
                    break;
                }

                string inside = working.Substring(open + 1, close - open - 1).Trim();
                if (inside == "0")
                {
                    working = working.Substring(0, open) + working.Substring(close + 1);
                    // The search resumes at the same index, because the text after the removed
                    // bracket has shifted into its place.
                    open = working.IndexOf('(', open);
                }
                else
                {
                    open = working.IndexOf('(', close + 1);
                }
            }

            return working;
        }

        /// <summary>True when enough of the number survived to be worth handing to a dialler</summary>
        public static bool CanDial(string typed)
        {
            string digits = Digits(typed);

            // Only digits are counted, so the '+' of an international number does not count toward
            // FewestDigits.
            int count = 0;
            foreach (char c in digits)
            {
                if (char.IsDigit(c))
                {
                    count++;
                }
            }

            return count >= FewestDigits;
        }

        /// <summary>
        /// The handler's URI for a number, or "" when there is nothing usable.
        /// '+' is sent through as-is.
        /// </summary>
        public static string Uri(string typed)
        {
            if (!CanDial(typed))
            {
                return "";
            }
            // Digits is worked out again here; CanDial has already shown it has at least three
            // digits.
            return Scheme() + ":" + Digits(typed);
        }

        /// <summary>What to tell the operator when there is nothing to dial</summary>
        public static string CannotDial(string typed)
        {
            if (string.IsNullOrWhiteSpace(typed))
            {
                return "There is no telephone number in that box to dial.";
            }
            return "\"" + typed.Trim() + "\" does not have a telephone number in it that can be dialled, so nothing has been called. "
                + "Correct the record if that is not what it should say.";
        }

        /// <summary>The program this office's telephone softphone is expected to be, from
        /// Telephone.ExpectedHandler in the application's config file - absent or unreadable
        /// gives "ringotel", and an empty value turns the check off.</summary>
        public static string ExpectedHandler()
        {
            try
            {
                string configured = Convert.ToString(ConfigurationManager.AppSettings["Telephone.ExpectedHandler"]);
                // A missing setting gives the default, while a setting present but empty gives "",
                // which turns the handler check off.
                return configured == null ? "ringotel" : configured.Trim();
            }
            catch
            {
                return "ringotel";
            }
        }

        /// <summary>True when the handler Windows has is something other than the softphone
        /// this office is meant to be using - worth warning about before the call.</summary>
        public static bool HandlerLooksWrong(string registeredCommand)
        {
            string expected = ExpectedHandler();
            // An empty expected name means no check, so there is never a warning.
            if (expected.Length == 0)
            {
                return false;
            }
            // Nothing registered is reported through NothingRegistered, not as the wrong handler.
            if (string.IsNullOrWhiteSpace(registeredCommand))
            {
                return false;
            }
            // A plain substring test, so any command line containing the expected name anywhere
            // counts as correct.
            return registeredCommand.IndexOf(expected, StringComparison.OrdinalIgnoreCase) < 0;
        }

        /// <summary>
        /// Warning text naming the program that will open and the one expected; the scheme is shown
        /// in capitals.
        /// </summary>
        public static string HandlerWarning(string registeredCommand)
        {
            string scheme = Scheme().ToUpperInvariant();
            return "This PC will open " + Described(registeredCommand) + " rather than " + ExpectedHandler() + "."
                + Environment.NewLine + Environment.NewLine
                + "To change it: Settings - Apps - Default apps - \"Choose defaults by link type\" on Windows 11, "
                + "or \"Choose default apps by protocol\" on Windows 10, and set " + scheme + " to the softphone."
                + Environment.NewLine + Environment.NewLine
                + "The call is being placed anyway.";
        }

        /// <summary>The executable inside a registered command line, as the bare path with its
        /// arguments removed - "" when there is no registration at all.
        ///
        /// A registration is either quoted, where the quoted part is the program, or bare,
        /// where everything up to ".exe" (or else the first token) is.</summary>
        public static string ExecutablePath(string registeredCommand)
        {
            if (string.IsNullOrWhiteSpace(registeredCommand))
            {
                return "";
            }

            string command = registeredCommand.Trim();

            if (command.StartsWith("\""))
            {
                int close = command.IndexOf('"', 1);
                // An unclosed quote, or empty quotes, gives "" and so counts as no program found.
                if (close <= 1)
                {
                    return "";
                }
                return command.Substring(1, close - 1);
            }

            // Everything up to the first ".exe" is the path, whatever is in the directory
            // names either side of it
            int exe = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (exe > 0)
            {
                // Adding 4 keeps the ".exe" itself, so "C:\Apps\phone.exe %1" gives
                // "C:\Apps\phone.exe".
                return command.Substring(0, exe + 4);
            }

            // No .exe at all - first whitespace-delimited token, whatever it is
            int space = command.IndexOf(' ');
            // A command with no space, or with a space only at the front, is returned whole.
            if (space <= 0)
            {
                return command;
            }
            return command.Substring(0, space);
        }

        /// <summary>The argument list for that same registration with the URI in place of
        /// whatever placeholder it was written with - every token of it but the program's own.
        /// A command that turns out to have no arguments still gets the URI.</summary>
        public static string Arguments(string registeredCommand, string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return "";
            }

            string executable = ExecutablePath(registeredCommand);
            if (executable.Length == 0 || string.IsNullOrWhiteSpace(registeredCommand))
            {
                // With no program to find, the URI alone is passed, quoted so spaces in it cannot
                // split it.
                return "\"" + uri + "\"";
            }

            // Everything after the executable - its closing quote included, when quoted -
            // trimmed.
            string command = registeredCommand.Trim();
            // For a quoted command the cut falls after its closing quote; otherwise it falls after
            // the executable text found by ExecutablePath.
            int baseLength = command.StartsWith("\"")
                ? command.IndexOf('"', 1) + 1
                : command.IndexOf(executable, StringComparison.OrdinalIgnoreCase) + executable.Length;

            string rest = baseLength > 0 && baseLength < command.Length
                ? command.Substring(baseLength).Trim()
                : "";

            if (rest.Length == 0)
            {
                return "\"" + uri + "\"";
            }
            // Each of the placeholders Windows uses in registered commands is replaced by the URI;
            // "%1" in "-call %1" becomes "-call tel:0123".
            return rest.Replace("%1", uri).Replace("%L", uri).Replace("%l", uri).Replace("%*", uri);
        }

        /// <summary>True when the click goes to the telephone softphone this office is meant
        /// to be using.</summary>
        public static bool IsTheSoftphone(string registeredCommand)
        {
            string expected = ExpectedHandler();
            if (expected.Length == 0 || string.IsNullOrWhiteSpace(registeredCommand))
            {
                // With the check turned off nothing counts as the softphone, which is the opposite
                // of HandlerLooksWrong.
                return false;
            }
            return registeredCommand.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>The same handler written as a program name rather than the full command
        /// line Windows keeps for it.</summary>
        public static string Described(string registeredCommand)
        {
            // Uses the same program-splitting rules as ExecutablePath, then keeps only the file
            // name.
            if (string.IsNullOrWhiteSpace(registeredCommand))
            {
                return "no telephone application";
            }

            string command = registeredCommand.Trim();
            if (command.StartsWith("\""))
            {
                int close = command.IndexOf('"', 1);
                if (close > 1)
                {
                    command = command.Substring(1, close - 1);
                }
            }
            else
            {
                int exe = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                if (exe > 0)
                {
                    command = command.Substring(0, exe + 4);
                }
                else
                {
                    int space = command.IndexOf(' ');
                    if (space > 0)
                    {
                        command = command.Substring(0, space);
                    }
                }
            }

            int slash = command.LastIndexOfAny(new char[] { '\\', '/' });
            // A trailing slash is left alone so the result is never empty on that account.
            if (slash >= 0 && slash < command.Length - 1)
            {
                command = command.Substring(slash + 1);
            }

            command = command.Trim();
            return command.Length == 0 ? "no telephone application" : command;
        }

        /// <summary>
        /// Message for when Windows has no handler for the scheme; it names the config setting to
        /// change.
        /// </summary>
        public static string NothingRegistered(string typed)
        {
            return "Windows has no telephone application registered for \"" + Scheme() + ":\", "
                + "so " + Digits(typed) + " could not be dialled."
                + Environment.NewLine + Environment.NewLine
                + "Check the softphone is installed and running on this PC. If it uses a different scheme - "
                + "callto or sip rather than tel - set Telephone.DialScheme in NORNEREN_FE.exe.config to match.";
        }
    }
}
