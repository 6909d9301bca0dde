/*
 * Treats LicencedFeatures as a bit set: Contains and Intersect test masks, Parse turns one feature
 * word or its decimal number into a single flag, and Image picks the bitmap for one feature in an
 * enabled or disabled look. Parse and Image handle one feature at a time, so a string such as "3"
 * parses to Unknown, and a value that matches no listed case gets the unknown bitmap. Unknown
 * serves as the empty result of a bitwise AND in Intersect.
 */
namespace Verifier.Device
{
    using System.Drawing;

    public class LicencedFeature
    {
        /// <summary>
        /// Needs every bit of operand to be present: with features = Compare | Database, the
        /// operand Compare gives true but Compare | Film gives false. An Unknown operand is
        /// rejected outright, so asking for it never succeeds.
        /// </summary>
        public static bool Contains(LicencedFeatures features, LicencedFeatures operand)
        {
            return ((operand != LicencedFeatures.Unknown) && ((features & operand) == operand));
        }

        /// <summary>
        /// True as soon as one bit is shared: Compare | Database tested against Database | Film
        /// gives true, and against Film alone gives false.
        /// </summary>
        public static bool Intersect(LicencedFeatures features, LicencedFeatures operand)
        {
            return ((features & operand) != LicencedFeatures.Unknown);
        }

        /// <summary>
        /// Each feature is accepted under a word or its decimal number, compared exactly and
        /// case-sensitively; the numbers double from 1 to 8192, one per feature.
        /// </summary>
        public static LicencedFeatures Parse(string feature)
        {
            if (feature != null)
            {
                if (feature == "Compare" || feature == "1")
                {
                    return Verifier.Device.LicencedFeatures.Compare;
                }
                if (feature == "FullCodes" || feature == "2")
                {
                    return Verifier.Device.LicencedFeatures.FullCodes;
                }
                if (feature == "Database" || feature == "4")
                {
                    return Verifier.Device.LicencedFeatures.Database;
                }
                if (feature == "Film" || feature == "8")
                {
                    return Verifier.Device.LicencedFeatures.Film;
                }
                if (feature == "TransWin32" || feature == "16")
                {
                    return Verifier.Device.LicencedFeatures.TransWin32;
                }
                if (feature == "DemoMode" || feature == "32")
                {
                    return Verifier.Device.LicencedFeatures.DemoMode;
                }
                if (feature == "ScanLink" || feature == "64")
                {
                    return Verifier.Device.LicencedFeatures.ScanLink;
                }
                if (feature == "CodeAnalysis" || feature == "128")
                {
                    return Verifier.Device.LicencedFeatures.CodeAnalysis;
                }
                if (feature == "AlternativeLED" || feature == "256")
                {
                    return Verifier.Device.LicencedFeatures.AlternativeLED;
                }
                if (feature == "DPM" || feature == "512")
                {
                    return Verifier.Device.LicencedFeatures.DPM;
                }
                // The word here is "OnlineMode" while the returned member is Online; likewise
                // "GMPAUDIT" and "SCANLINKWITHPROFILE" below map to AuditTrail and ScanlinkProfil.
                if (feature == "OnlineMode" || feature == "1024")
                {
                    return Verifier.Device.LicencedFeatures.Online;
                }
                if (feature == "NEWISO15416" || feature == "2048")
                {
                    return Verifier.Device.LicencedFeatures.NEWISO15416;
                }
                if (feature == "GMPAUDIT" || feature == "4096")
                {
                    return Verifier.Device.LicencedFeatures.AuditTrail;
                }
                if (feature == "SCANLINKWITHPROFILE" || feature == "8192")
                {
                    return Verifier.Device.LicencedFeatures.ScanlinkProfil;
                }
            }
            // Null, a word that differs in spelling or case, and a sum of numbers such as "3" all
            // end here.
            return Verifier.Device.LicencedFeatures.Unknown;
        }

        /// <summary>
        /// Shortcut for the enabled look.
        /// </summary>
        public static Bitmap Image(LicencedFeatures feature)
        {
            return Image(feature, true);
        }

        /// <summary>
        /// Every listed feature has two bitmaps and enabled chooses between them; Unknown and any
        /// value matching no case fall through both switches to the generic unknown bitmap.
        /// </summary>
        public static Bitmap Image(LicencedFeatures feature, bool enabled)
        {
            LicencedFeatures features = feature;
            // The two switches split the members by their order relative to Online, so a new
            // feature ordered after Online needs its case in the second switch, or it only ever
            // shows the unknown bitmap.
            if (features <= LicencedFeatures.Online)
            {
                switch (features)
                {
                    case LicencedFeatures.Compare:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureCompareDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureCompare;

                    case LicencedFeatures.FullCodes:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureFullCodesDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureFullCodes;

                    case LicencedFeatures.Database:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureDatabaseDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureDatabase;

                    case LicencedFeatures.Film:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureFilmDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureFilm;

                    case LicencedFeatures.TransWin32:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureTransWin32Disabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureTransWin32;

                    case LicencedFeatures.DemoMode:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureDemoDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureDemo;

                    case LicencedFeatures.ScanLink:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureScanlinkDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureScanlink;

                    case LicencedFeatures.CodeAnalysis:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureCodeAnalysisDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureCodeAnalysis;

                    case LicencedFeatures.DPM:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureDPMDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureDPM;

                    // AlternativeLED is drawn with the SecondLED images.
                    case LicencedFeatures.AlternativeLED:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureSecondLEDDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureSecondLED;

                    case LicencedFeatures.Online:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureOnlineDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureOnline;
                }
            }
            else
            {
                // Only NEWISO15416, AuditTrail and ScanlinkProfil are handled above Online.
                switch (features)
                {
                    case LicencedFeatures.NEWISO15416:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureNEWISO15416Disabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureNEWISO15416;

                    case LicencedFeatures.AuditTrail:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureAuditTrailDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureAuditTrail;
                    case LicencedFeatures.ScanlinkProfil:
                        if (!enabled)
                        {
                            return Verifier.Device.Properties.Resources.imageFeatureScanlinkWithProfileDisabled;
                        }
                        return Verifier.Device.Properties.Resources.imageFeatureScanlinkWithProfile;
                }
            }
            // Reached by any value without a return above, whatever enabled is, so the unknown
            // bitmap has no disabled variant.
            return Verifier.Device.Properties.Resources.imageFeatureUnknown;
        }
    }
}
