/*
 * Turns a document data type name into its DocumentDataTypes value through a single stateless
 * static lookup. Only exact, case-sensitive matches succeed, and any other input throws.
 */
namespace Verifier.Controls {

    #region Using directives

    using System;

    #endregion

    public class DocumentDataType {

        /// <summary>
        /// The string switch compares ordinally, so "single" or " Single" does not match and
        /// reaches the default branch. A null argument matches no case label and throws as well.
        /// </summary>
        public static DocumentDataTypes Parse(String type) {

            // Each label is spelled exactly like its enum member, so Parse("Multi2D") returns
            // DocumentDataTypes.Multi2D. A member added to the enum without a label here cannot be
            // parsed.
            switch (type) {
                case "Unknown":
                    return DocumentDataTypes.Unknown;

                case "Single":
                    return DocumentDataTypes.Single;

                case "Scan":
                    return DocumentDataTypes.Scan;

                case "Multi":
                    return DocumentDataTypes.Multi;

                case "MultiUnfinished":
                    return DocumentDataTypes.MultiUnfinished;

                case "Stacked":
                    return DocumentDataTypes.Stacked;

                case "StackedUnfinished":
                    return DocumentDataTypes.StackedUnfinished;

                case "CrossRowStacked":
                    return DocumentDataTypes.CrossRowStacked;

                case "Composite":
                    return DocumentDataTypes.Composite;

                case "CompositeUnfinished":
                    return DocumentDataTypes.CompositeUnfinished;

                case "Single2D":
                    return DocumentDataTypes.Single2D;

                case "Multi2D":
                    return DocumentDataTypes.Multi2D;

                case "Multi2DUnfinished":
                    return DocumentDataTypes.Multi2DUnfinished;

                case "Difference":
                    return DocumentDataTypes.Difference;

                case "DifferenceEvaluation":
                    return DocumentDataTypes.DifferenceEvaluation;

                case "ADB":
                    return DocumentDataTypes.ADB;

                case "StaticModule":
                    return DocumentDataTypes.StaticModule;

                case "StaticModuleUnfinished":
                    return DocumentDataTypes.StaticModuleUnfinished;

                // Unknown names, empty strings and null all end here. Callers get a
                // FormatException rather than a fallback value such as Unknown.
                default:
                    throw new FormatException("An invalid DocumentDataType was specified.");
            }

        }

    }

}
