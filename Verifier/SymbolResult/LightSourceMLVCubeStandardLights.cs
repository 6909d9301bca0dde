/*
 * Converts MLV cube light settings between a two-part LED pattern string and
 * LightSourceMLVCubeLEDPosition flags, and builds display text for them. A pattern has two halves
 * separated by '-', each made of '0' and '1' characters with one character per LED slot.
 * ParseLEDSet decides which half is in use, ParseLEDPostion turns the '1' positions of that half
 * into flags, and ToConfigString writes flags into one half while leaving the other all '0'. Text
 * and TextDetail combine the flags with the LED set, LED types and diffuser type into a localised
 * label.
 */
using System;
using Verifier.Device;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{	public class LightSourceMLVCubeStandardLights: LightSourceStandardLights
    {
        /// <summary>
        /// All-'0' half pattern meaning no LED is lit. ToConfigString uses it as the template it
        /// fills, at positions up to index 32, and ParseLEDSet compares against it.
        /// </summary>
        public static readonly string NoLedSetting = "000000000000000000000000000000000";

        /// <summary>
        /// Returns 1 when the first half starts with the all-'0' pattern, meaning the second half
        /// is the active one, and 0 otherwise. A null string, or one without '-', also gives 0,
        /// because the exception is caught before currentset changes. For example, '1000…-000…'
        /// gives 0, and two all-'0' halves give 1.
        /// </summary>
        public static int ParseLEDSet(string lightsource)
        {
            int currentset = 0;
            try
            {
                string[] array = lightsource.Split('-');
                if (array.Length < 2)
                    throw new Exception("unkown light source format");
                if (array[0].StartsWith(NoLedSetting))
                    currentset = 1;
                else
                    currentset = 0;
            } 
            catch
            {} 
            return currentset;
        }

        /// <summary>
        /// Parse light source from string
        /// </summary>
        /// <param name="lightsource">light source in string format</param>
        /// <returns>the parsed light source of the selected LED set</returns>
        public static LightSourceMLVCubeLEDPosition ParseLEDPostion(string lightsource)
        {
            // Null or empty gives NA, and the single string '0' gives NotFromDevice, both before
            // any pattern parsing.
            if (string.IsNullOrEmpty(lightsource))
                return LightSourceMLVCubeLEDPosition.NA;

            if (lightsource.CompareTo("0")==0)
                return LightSourceMLVCubeLEDPosition.NotFromDevice ;

            string redorwhiteset="";
            try
            {
                string [] array=lightsource.Split('-');
                // Both halves must exist and be at least 33 characters long. Otherwise the
                // exception is caught with redorwhiteset still empty, and LED_0 is returned below.
                // Parts after a second '-' are ignored.
                if (array.Length < 2)
                    throw new Exception("unkown light source format");
                if (array[0].Length < 33)
                    throw new Exception("unkown light source format");
                if (array[1].Length < 33)
                    throw new Exception("unkown light source format");

                //Select red or white
                int currentset=ParseLEDSet(lightsource);
                // Set 0 takes the first half and set 1 the second, matching the half that
                // ToConfigString fills for the same set number.
                if(currentset==0)
                {
                    redorwhiteset=array[0];
                }else{
                    redorwhiteset=array[1];
                }
                
            }catch{}
            //No real light setting pattern found, set to LED_0
            //This is necessary to keep downwards compatible
            if (String.IsNullOrEmpty(redorwhiteset))
                return LightSourceMLVCubeLEDPosition.LED_0;

            // Starts at LED_0 and ORs in one flag per '1'. Characters 8 to 15, 24 to 31 and past
            // 32 have no flag and are ignored, as is any character other than '1'. A first half
            // beginning '1001' with the rest '0', plus an all-'0' second half, yields LED_0 |
            // LED_45_N | LED_45_E.
            LightSourceMLVCubeLEDPosition redorwhitesource=LightSourceMLVCubeLEDPosition.LED_0;
            char[] ledarray = redorwhiteset.ToCharArray();
            for (int dwIndex = 0; dwIndex < ledarray.Length; dwIndex++)
            {
                if (ledarray[dwIndex] == '1')
                {
                    switch (dwIndex)
                    {
                        case 0:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_N;
                            break;
                        case 1:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_S;
                            break;
                        case 2:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_W;
                            break;
                        case 3:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_E;
                            break;
                        case 4:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_NW_Single;
                            break;
                        case 5:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_NE_Single;
                            break;
                        case 6:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_SW_Single;
                            break;
                        case 7:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_45_SE_Single;
                            break;
                        case 16:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_N;
                            break;
                        case 17:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_S;
                            break;
                        case 18:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_W;
                            break;
                        case 19:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_E;
                            break;
                        case 20:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_NW_Single;
                            break;
                        case 21:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_NE_Single;
                            break;
                        case 22:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_SW_Single;
                            break;
                        case 23:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_10_SE_Single;
                            break;
                        case 32:
                            redorwhitesource |= LightSourceMLVCubeLEDPosition.LED_90_Q;
                            break;
                        default:
                            // do nothing
                            break;
                    }
                }
            }

            return redorwhitesource;
        }

        /// <summary>
        /// Get light source text
        /// </summary>
        /// <returns>String of light source</returns>
        public static string Text(LightSourceMLVCubeLEDPosition lightsource,
                                  int ledset,
                                  MLVLEDType redtype,
                                  MLVLEDType whitetype,
								  int diffuserType,
                                  int angle45Grade, int angle10Grade)
        {
            // NotFromDevice and NA return fixed texts straight away, before the LED set, LED types
            // or diffuser are applied.
            if (lightsource == LightSourceMLVCubeLEDPosition.NotFromDevice)
                return Localizator.Translate("Symbolresult.LightSource.NotFromDevice", "External picture file");

            if (lightsource == LightSourceMLVCubeLEDPosition.NA)
                return SpecialValues.NotAvailableString;

            // ToString gives the enum name, or a plain number when the value has no name.
            // islednumber ends up true only when that text does not parse as a long, that is, when
            // it is a name, and only names go through the localisation and formatting below.
            string ptext = string.Format("{0}", lightsource.ToString());

            bool islednumber = false;
            try
            {
                long longvalue = long.Parse(ptext);
            }
            catch
            {
                islednumber = true;
            }

            //first localize light source
            if (islednumber)
            {
                string localizedtext = Localizator.Translate("Symbolresult.MLVCubeLEDPosition." + lightsource.ToString(), ptext);

                // The translation returns ptext itself when no entry exists, and the name is then
                // formatted by hand. For example, 'LED_45_N' loses 'LED', has its underscores
                // turned into spaces and gains degree signs, giving '45° N'.
                if (localizedtext.CompareTo(ptext) == 0)
                {
                    localizedtext = localizedtext.Replace("LED", "");
                    localizedtext = localizedtext.Replace("_", " ");

                    //10° and 45° parse
                    localizedtext = localizedtext.Replace("10", "10°");
                    localizedtext = localizedtext.Replace("45", "45°");
                    
                    localizedtext = localizedtext.Replace("90", "90°");
                    
                    localizedtext = localizedtext.Trim();
                }
                //Special device handlings
                //  HotRod: Provide LED angles grading individual for 45° and 10° LED lights
                if (angle10Grade > 0)
                    localizedtext = localizedtext.Replace("10°", angle10Grade.ToString() + "°");
                // Positive angle grades replace the nominal angles, also in translated text that
                // contains them. With angle45Grade 30, '45° N' becomes '30° N'; the 10°
                // replacement just above works the same way, and grades of zero or below leave the
                // text unchanged.
                if (angle45Grade > 0)
                    localizedtext = localizedtext.Replace("45°", angle45Grade.ToString() + "°");

                ptext = localizedtext;

            }
            //second localize light source red
            if (ledset == 0)
            {
                // Set 0 prefixes the red LED type text and set 1 the white one, joined with '/';
                // any other set number gets no prefix.
                ptext = LightSourceStandardLights.Text(redtype, "", false) + "/" + ptext;
            }
            else
                if (ledset == 1)
                {

                    ptext = LightSourceStandardLights.Text(whitetype, "", false) + "/" + ptext;
                }
            //third add diffuser state
            if (diffuserType == 1)
                ptext = ptext + " " + Localizator.Translate("SymbolResult.Text.Diffuse", "Diffuse");
            else
                if (diffuserType == 2)
                    ptext = ptext + " " + Localizator.Translate("SymbolResult.Text.Dome", "Dome");

            // Diffuser type 1 appends a localised 'Diffuse' and type 2 a localised 'Dome'; other
            // values add nothing, so a full result reads like the LED type text, '/', '45° N',
            // then ' Diffuse'.
            return ptext;
        }

        /// <summary>
        /// Get light source text
        /// </summary>
        /// <returns>String of light source</returns>
        public static string TextDetail(LightSourceMLVCubeLEDPosition lightsource,
                                  int ledset,
                                  MLVLEDType redtype,
                                  MLVLEDType whitetype,
			                      int diffuserType,
                                  int angle45Grade, int angle10Grade)
        {
            // Same steps as Text; the only difference is the true passed as last argument to
            // LightSourceStandardLights.Text when building the LED type prefix.
            if (lightsource == LightSourceMLVCubeLEDPosition.NotFromDevice)
                return Localizator.Translate("Symbolresult.LightSource.NotFromDevice", "External picture file");

            if (lightsource == LightSourceMLVCubeLEDPosition.NA)
                return SpecialValues.NotAvailableString;

            string ptext = string.Format("{0}", lightsource.ToString());
            
            bool islednumber=false;
            try{
                long longvalue=long.Parse(ptext);
            }catch{
                islednumber = true;
            }

            //first localize light source
            if(islednumber){
                string localizedtext = Localizator.Translate("Symbolresult.MLVCubeLEDPosition." + lightsource.ToString(), ptext);

                if (localizedtext.CompareTo(ptext) == 0)
                {
                    localizedtext = localizedtext.Replace("LED", "");
                    localizedtext = localizedtext.Replace("_", " ");

                    //10° and 45° parse
                    localizedtext = localizedtext.Replace("10", "10°");
                    localizedtext = localizedtext.Replace("45", "45°");
                    
                    localizedtext = localizedtext.Replace("90", "90°");
                    
                    localizedtext = localizedtext.Trim();
                }
                //Special device handlings
                //  HotRod: Provide LED angles grading individual for 45° and 10° LED lights
                if (angle10Grade > 0)
                    localizedtext = localizedtext.Replace("10°", angle10Grade.ToString() + "°");
                if (angle45Grade > 0)
                    localizedtext = localizedtext.Replace("45°", angle45Grade.ToString() + "°");
              
                ptext = localizedtext;
               
                
            }
            //second localize light source red
            if(ledset == 0)
            {
                ptext = LightSourceStandardLights.Text(redtype, "",true)+ "/" + ptext;
            }else
                if (ledset == 1)
                {

                    ptext = LightSourceStandardLights.Text(whitetype, "", true) + "/" + ptext;
                }
            //third add diffuser state
            if (diffuserType == 1)
                ptext = ptext + " " + Localizator.Translate("SymbolResult.Text.Diffuse", "Diffuse");
            else
                if (diffuserType == 2)
                    ptext = ptext + " " + Localizator.Translate("SymbolResult.Text.Dome", "Dome");
            
            return ptext;
        }

        /// <summary>
        /// Set led position to string for different lightsource classes. The led position string 
        /// can be used for light setting
        /// </summary>
        /// <param name="ledposition">device light source</param>
		public static string ToConfigString(LightSourceMLVCubeLEDPosition ledposition,int ledset)
        {
            // Writes '1' into a copy of the all-'0' pattern for each flag set in ledposition,
            // using the same index per flag that ParseLEDPostion maps back to that flag.
            string selectledsettings="";

            string ledstring = NoLedSetting;

            char[] ledarray = ledstring.ToCharArray();

            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_N) != 0){
                    ledarray[0] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_S) != 0){
                ledarray[1] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_W) != 0){
                ledarray[2] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_E) != 0){
                ledarray[3] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_NW_Single) != 0){
                ledarray[4] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_NE_Single) != 0){
                ledarray[5] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_SW_Single) != 0){
                ledarray[6] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_45_SE_Single) != 0){
                ledarray[7] = '1';
            }

            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_N) != 0){
                ledarray[16] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_S) != 0){
                ledarray[17] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_W) != 0){
                ledarray[18] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_E) != 0){
                ledarray[19] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_NW_Single) != 0){
                ledarray[20] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_NE_Single) != 0){
                ledarray[21] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_SW_Single) != 0){
                ledarray[22] = '1';
            }
            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_10_SE_Single) != 0){
                ledarray[23] = '1';
            }

            if ((ledposition & LightSourceMLVCubeLEDPosition.LED_90_Q) != 0){
                ledarray[32] = '1';
            }
            string newledstring = new string(ledarray);

            // The filled half goes first for set 0 and second for set 1, and any other set gives
            // two all-'0' halves. LED_45_N with set 0 gives '1' followed by zeros, then '-' and
            // the all-'0' pattern. With no flags and set 0 both halves are all '0', which
            // ParseLEDSet then reads as set 1.
            if(ledset==0){
                selectledsettings=newledstring + "-" + NoLedSetting;
            }
            else
                if(ledset==1){
                    selectledsettings = NoLedSetting + "-" + newledstring;
                }
                else
                {
                    selectledsettings = NoLedSetting + "-" + NoLedSetting;
                }
          
            
            return selectledsettings;
        }
    }
}
