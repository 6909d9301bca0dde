/*
 * Converts objective identifiers between text and the ObjectiveType enum. Parse accepts either a
 * member name or a number written as a string and maps any other input to Unknown.
 * ParseIgnoreInline runs Parse and then folds each VeriCubeInLine variant, with or without
 * _45Focus, onto the plain VeriCube value of the same focal length. ToText goes the other way,
 * producing display text through Localizator.Translate, except for NA, which takes
 * BasicFunctions.NotAvailableString.
 */
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    public class ObjectiveTypes
    {
        /// <summary>
        /// Matching is exact and case-sensitive, as in any C# string switch, so "pentax12mm" or "1
        /// " returns Unknown; a null argument matches no case and also reaches default, returning
        /// Unknown.
        /// </summary>
        public static ObjectiveType Parse(string type)
        {
            switch (type)
            {
                // Each entry accepts the member name or a number given as a string; for example
                // "3" and "Pentax35mm" both return Pentax35mm.
                case "Pentax12mm":
                case "1":
                    return ObjectiveType.Pentax12mm;
                case "Microscope":
                case "2":
                    return ObjectiveType.Microscope;
                case "Pentax35mm":
                case "3":
                    return ObjectiveType.Pentax35mm;
                case "Pentax50mm":
                case "4":
                    return ObjectiveType.Pentax50mm;
                case "Pentax25mm":
                case "5":
                    return ObjectiveType.Pentax25mm;
                case "Pentax16mm":
                case "6":
                    return ObjectiveType.Pentax16mm;

                // Numbers run in groups of six: 100 to 105 for VeriCube, 110 to 115 for the
                // in-line kind, 120 to 125 for its _45Focus form; within each group the order is
                // 8, 12, 16, 25, 50, then 35 mm, so "105" is 35 mm, not 50.
                case "VeriCube8mm":
                case "100":
                    return ObjectiveType.VeriCube8mm;
                case "VeriCube12mm":
                case "101":
                    return ObjectiveType.VeriCube12mm;
                case "VeriCube16mm":
                case "102":
                    return ObjectiveType.VeriCube16mm;
                case "VeriCube25mm":
                case "103":
                    return ObjectiveType.VeriCube25mm;
                case "VeriCube50mm":
                case "104":
                    return ObjectiveType.VeriCube50mm;
                case "VeriCube35mm":
                case "105":
                    return ObjectiveType.VeriCube35mm;

                case "VeriCubeInLine8mm":
                case "110":
                    return ObjectiveType.VeriCubeInLine8mm;
                case "VeriCubeInLine12mm":
                case "111":
                    return ObjectiveType.VeriCubeInLine12mm;
                case "VeriCubeInLine16mm":
                case "112":
                    return ObjectiveType.VeriCubeInLine16mm;
                case "VeriCubeInLine25mm":
                case "113":
                    return ObjectiveType.VeriCubeInLine25mm;
                case "VeriCubeInLine50mm":
                case "114":
                    return ObjectiveType.VeriCubeInLine50mm;
                case "VeriCubeInLine35mm":
                case "115":
                    return ObjectiveType.VeriCubeInLine35mm;

                case "VeriCubeInLine8mm_45Focus":
                case "120":
                    return ObjectiveType.VeriCubeInLine8mm_45Focus;
                case "VeriCubeInLine12mm_45Focus":
                case "121":
                    return ObjectiveType.VeriCubeInLine12mm_45Focus;
                case "VeriCubeInLine16mm_45Focus":
                case "122":
                    return ObjectiveType.VeriCubeInLine16mm_45Focus;
                case "VeriCubeInLine25mm_45Focus":
                case "123":
                    return ObjectiveType.VeriCubeInLine25mm_45Focus;
                case "VeriCubeInLine50mm_45Focus":
                case "124":
                    return ObjectiveType.VeriCubeInLine50mm_45Focus;
                case "VeriCubeInLine35mm_45Focus":
                case "125":
                    return ObjectiveType.VeriCubeInLine35mm_45Focus;

                case "Invalid":
                case "7":
                    return ObjectiveType.Invalid;
                case "NotFromDevice":
                case "99":
                    return ObjectiveType.NotFromDevice;
                // An empty string or "98" gives NA, kept apart from Unknown so that ToText can
                // show the not-available text for it.
                case "":
                case "98":
                    return ObjectiveType.NA;
                default:
                    return ObjectiveType.Unknown;
            }
        }

        /// <summary>
        /// Example: "121" parses to VeriCubeInLine12mm_45Focus and comes back as VeriCube12mm;
        /// "101" already is VeriCube12mm and, like Pentax, Invalid, NA and Unknown results, leaves
        /// through default unchanged.
        /// </summary>
        public static ObjectiveType ParseIgnoreInline(string type)
        {
            ObjectiveType ot = Parse(type);
            switch (ot)
            {
                case ObjectiveType.VeriCubeInLine8mm:
                case ObjectiveType.VeriCubeInLine8mm_45Focus:
                    return ObjectiveType.VeriCube8mm;
                case ObjectiveType.VeriCubeInLine12mm:
                case ObjectiveType.VeriCubeInLine12mm_45Focus:
                    return ObjectiveType.VeriCube12mm;
                case ObjectiveType.VeriCubeInLine16mm:
                case ObjectiveType.VeriCubeInLine16mm_45Focus:
                    return ObjectiveType.VeriCube16mm;
                case ObjectiveType.VeriCubeInLine25mm:
                case ObjectiveType.VeriCubeInLine25mm_45Focus:
                    return ObjectiveType.VeriCube25mm;
                case ObjectiveType.VeriCubeInLine50mm:
                case ObjectiveType.VeriCubeInLine50mm_45Focus:
                    return ObjectiveType.VeriCube50mm;
                case ObjectiveType.VeriCubeInLine35mm:
                case ObjectiveType.VeriCubeInLine35mm_45Focus:
                    return ObjectiveType.VeriCube35mm;
                default:
                    return ot;
            }
        }

        /// <summary>
        /// Builds the lookup key from the enum type name and member name, so Pentax35mm is looked
        /// up as "ObjectiveType.Pentax35mm", with "Pentax35mm" passed as the second argument.
        /// </summary>
        public static string ToText(ObjectiveType obj)
        {
            string lc = Localizator.Translate("ObjectiveType.Unknown", "Unknown objective");
            if (obj == ObjectiveType.NA)
                lc = BasicFunctions.NotAvailableString;

            else
                lc = Localizator.Translate(obj.GetType().Name.ToString() + "." + obj.ToString(), obj.ToString());

            return lc;
        }
    }
}
