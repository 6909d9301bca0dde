/*
 * Converts module error flags between the numeric FLAG text and display text. Parse turns the text
 * into ModuleErrorTypes bits. ToErrorString and ToWarningString each test their own set of flags
 * in a fixed order and join the translated name of every set flag with Separator.
 */
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{
	/// <summary>
	/// Summary description for ModuleErrorType, used by the Verifier.SymbolResult.MatrixModulePoint
	/// </summary>
    public class ModuleErrorType
    {
        /// <summary>
        /// int.Parse with the current culture: empty, null, non-numeric or overflowing text all
        /// give 0, meaning no flags. Any integer is cast unchanged, including bits that no named
        /// flag covers.
        /// </summary>
        public static ModuleErrorTypes Parse(string type)
        {
            int t = 0;
            try
            {
                t = int.Parse(type);
            }
            catch
            {
            }

            return (ModuleErrorTypes)t;
        }

        /// <summary>
        /// Only Warn_* flags are tested, so a value with only error flags gives an empty string
        /// rather than a no-warning text. For example, Warn_GNU|Warn_PGY gives "GNU, PrintGrowthY"
        /// if Translate returns its second argument.
        /// </summary>
        public static string ToWarningString(ModuleErrorTypes type)
        {
            string typestring = string.Empty;

            if ((type & ModuleErrorTypes.Warn_Modulation) != 0)
            {
                // The separator is added only before the second and later names, so no leading or
                // trailing separator appears.
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.MODValue", "MOD Value");
            }

            if ((type & ModuleErrorTypes.Warn_GNU) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.GNU", "GNU");
            }

            if ((type & ModuleErrorTypes.Warn_SizeX) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleSizeX", "Module Size X");
            }

            if ((type & ModuleErrorTypes.Warn_SizeY) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleSizeY", "Module Size Y");
            }

            if ((type & ModuleErrorTypes.Warn_PGX) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                // The axis letter is appended after translation, so both axes share one
                // translation key.
                typestring += Localizator.Translate("SymbolResult.Text.PrintGrowth", "PrintGrowth") + "X";
            }

            if ((type & ModuleErrorTypes.Warn_PGY) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.PrintGrowth", "PrintGrowth") + "Y";
            }

            if ((type & ModuleErrorTypes.Warn_Color) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleColor", "Module color");
            }

            return typestring;
        }

        /// <summary>
        /// Zero returns the No Error text at once. Otherwise only the error flags are tested, so a
        /// nonzero value carrying only warning bits returns an empty string.
        /// </summary>
        public static string ToErrorString(ModuleErrorTypes type)
        {
            string typestring = string.Empty;

            if (type == 0)
            {
                typestring += Localizator.Translate("SymbolResult.Text.NoError", "No Error");
                return typestring;
            }

            if ((type & ModuleErrorTypes.Modulation) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.MODValue", "MOD Value");
            }

            if ((type & ModuleErrorTypes.SizeX) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleSizeX", "Module Size X");
            }

            if ((type & ModuleErrorTypes.SizeY) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleSizeY", "Module Size Y");
            }

            if ((type & ModuleErrorTypes.GNU) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.GNU", "GNU");
            }

            if ((type & ModuleErrorTypes.PGX) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.PrintGrowth", "PrintGrowth") + "X";
            }

            if ((type & ModuleErrorTypes.PGY) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.PrintGrowth", "PrintGrowth") + "Y";
            }

            if ((type & ModuleErrorTypes.Color) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleColor", "Module color");
            }

            return typestring;
        }

        /// <summary>
        /// Public and mutable: changing it alters the output of both string methods for every
        /// caller, while ModuleType keeps its own separator.
        /// </summary>
        public static string Separator = ", ";
    }//class ModuleErrorType
}
