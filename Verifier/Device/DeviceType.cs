/*
 * Turns device type text into DeviceTypes values and then into localized names, family checks and
 * bitmaps, with no state of its own. Parse is the entry point: it accepts enum names (the TYPE
 * attribute that DeviceBase writes with Type.ToString() and reads back through Parse), short
 * numeric codes, or serial numbers whose second dot-separated segment picks the type. Text(string)
 * runs Parse, then refines DevSC3 and DevSC3Plus by the serial's third segment before
 * Text(DeviceTypes) looks up the translation. isTheSameDeviceIgnorPlus and the is…Device helpers
 * compare types by family, treating a Plus variant like its base type.
 */
using System;
using System.Linq;
using System.Drawing;

using Ixberel.IO.Localization;
using Verifier.Device.Properties;
namespace Verifier.Device
{
    /// <summary>
    /// Class for Device Type helper functions
    /// </summary>
    public class DeviceType
    {
        /// <summary>
        /// Parse's a device Type from xml File / Port Send String
        /// </summary>
        /// <param name="type">Type as a string</param>
        /// <returns>Returns the device Type in enum of type DeviceTypes. Unknown, if Type can not be found</returns>
        public static DeviceTypes Parse(string type)
        {
            // Possibilty of 10 digits
            string t = type;
            // A serial with a three-digit first group is padded to four digits so the dot checks
            // below line up; for example "030.025.000-00000-0" becomes "0030.025.000-00000-0". A
            // null type throws a NullReferenceException here.
            if (t.StartsWith("030."))
            {
                t = "0" + t;
                type = t;
            }

            // Names such as "TransWin32" or "DataBaseServer" are also longer than 8 characters,
            // but they fail the dot test below, so t stays equal to the whole string and is
            // matched by name in the switch.
            if (type.Length > 8)
            {
                // In the DefaultSerialNumber layout "0030.000.000-00000-0", indices 4 and 8 hold
                // the dots. Substring(4, 5) keeps both dots, so "0030.025.000-00000-0" gives t =
                // ".025.", which the switch maps to DevMLV.
                if (type[4] == '.' && type[8] == '.')
                {
                    t = type.Substring(4, 5);
                    try
                    {
                        // The batch is the five digits after the dash, starting at index 13. For
                        // "0030.007.000-01174-0" the batch is 1174, which is below 1175, so
                        // ".007." is remapped to ".107." and the result is DevSC2. A batch of 1175
                        // or higher stays DevSC. If the string is too short or the digits do not
                        // parse, the exception is swallowed and t keeps ".007.".
                        int batch = int.Parse(type.Substring(13, 5));
                        if (t == ".007." && batch < 1175)
                        {
                            t = ".107.";
                        }
                    }
                   catch (Exception) 
                    {
                    }
                }
            }

            // Each case groups an enum name, an optional short numeric code and an optional serial
            // segment; "Famulus" is an alias that yields Douleus. Any text not listed here returns
            // Unknown, so a new DeviceTypes value needs its own case to be read back from its name
            // in XML.
            switch (t)
            {
                case "TransWin32":
                    return DeviceTypes.TransWin32;
                case "DataBaseServer":
                    return DeviceTypes.DataBaseServer;
                case "UpdateServer":
                    return DeviceTypes.UpdateServer;
                case "AcceptanceTrial":
                    return DeviceTypes.AcceptanceTrial;

                case "Broadcast":
                    return DeviceTypes.Broadcast;
                case "BRARIVODiscovery":
                    return DeviceTypes.BRARIVODiscovery;

                case "Morpheus":
                    return DeviceTypes.Morpheus;
                case "Marvin":
                    return DeviceTypes.Marvin;
                case "Douleus":
                case "Famulus":
                    return DeviceTypes.Douleus;

                case "DevMLV":
                case "9":
                case ".025.":
                    return DeviceTypes.DevMLV;
                case "DevMLVPlus":
                case ".026.":
                    return DeviceTypes.DevMLVPlus;
                case "DevMLVCube":
                case ".035.":
                    return DeviceTypes.DevMLVCube;
                case "DevMLVCubePlus":
                case ".036.":
                    return DeviceTypes.DevMLVCubePlus;
                case "DevCK2D":
                case ".020.":
                    return DeviceTypes.DevCK2D;
                case "DevCK2DPlus":
                case ".021.":
                    return DeviceTypes.DevCK2DPlus;



                case "DevLD":
                case "5":
                case ".002.":
                case ".003.":
                    return DeviceTypes.DevLD;
                case "DevLD3":
                case "10":
                case ".102.":
                    return DeviceTypes.DevLD3;
                case "DevLD3Plus":
                case "12":
                case ".103.":
                    return DeviceTypes.DevLD3Plus;
                case "DevLD4":
                case "20":
                case ".202.":
                    return DeviceTypes.DevLD4;
                case "DevLD4Plus":
                case "21":
                case ".203.":
                    return DeviceTypes.DevLD4Plus;
                case "DevCheck3":
                case ".015.":
                    return DeviceTypes.DevCheck3;

                case "DevCK4":
                case "11":
                case ".016.":
                    return DeviceTypes.DevCK4;
                case "DevCK4Plus":
                case ".017.":
                    return DeviceTypes.DevCK4Plus;

                case "DevSC":
                case ".007.":
                    return DeviceTypes.DevSC;
                 case "DevSC2":
                case "1":
                case ".107.":
                    return DeviceTypes.DevSC2;
                case "DevSC3":
                case "8":
                case ".207.":
                    return DeviceTypes.DevSC3;
                case "DevSC3Plus":
                case ".208.":
                    return DeviceTypes.DevSC3Plus;
                case "DevOLV":
                    return DeviceTypes.DevOLV;
                case "DevSim10":
                case "7":
                    return DeviceTypes.DevSim10;
                case "DevFile":
                case "6":
                    return DeviceTypes.DevFile;




                default:
                    return DeviceTypes.Unknown;
            }
        }
        /// <summary>
        /// Getting Translated Text of Device Type in ENUM
        /// </summary>
        /// <param name="type">Device Type</param>
        /// <returns></returns>
        public static string Text(DeviceTypes type)
        {
            // The lookup key is the enum type name plus the value name, for example
            // "DeviceTypes.DevLD3". The second argument is the enum's integer value in angle
            // brackets.
            return Localizator.Translate(typeof(DeviceTypes).Name + "." + type.ToString(),"<"+((int)type).ToString()+">");
        }
        /// <summary>
        /// Getting Type In Multilangugae as a String for a xml File sNumer. Cares seezways and Checckcard3s
        /// </summary>
        /// <param name="snumber">Serialnumber</param>
        /// <returns>Typestring</returns>
        public static string Text(string snumber)
        {
            // Parse supplies the base type; only the two SC3 results are refined below, and every
            // other type is translated unchanged. A null snumber throws inside Parse, before the
            // try block is entered.
            DeviceTypes type = Parse(snumber);

            try
            {
                if (type == DeviceTypes.DevSC3)
                {
                    // Splitting "0030.207.106-00000-0" on '.' gives "0030", "207" and
                    // "106-00000-0". The third part starts with "106", so the type becomes
                    // DevSC3n. A serial with fewer than three parts throws, and the catch keeps
                    // the type from Parse.
                    string[] splitted = snumber.Split('.');
                    if (splitted[2].StartsWith("106"))
                    {
                        type = DeviceTypes.DevSC3n;
                    }
                }
                else if (type == DeviceTypes.DevSC3Plus)
                {
                    // The same third-segment test as above maps DevSC3Plus to DevSC3nPlus.
                    string[] splitted = snumber.Split('.');
                    if (splitted[2].StartsWith("106"))
                    {
                        type = DeviceTypes.DevSC3nPlus;
                    }
                }
            }
            catch { }

            return Text(type);
        }
       /// <summary>
       /// determine from the device type if the device is the same like the other one. Devices with Plus Extension count as same device.
       /// </summary>
       /// <param name="typea">type device a</param>
       /// <param name="typeb">type device b</param>
       /// <returns>true if the device is a plus device to the other if so.. or the same device type</returns>
        public static bool isTheSameDeviceIgnorPlus(DeviceTypes typea, DeviceTypes typeb)
        {
            bool istheSame = false;
            // Equal types match immediately, so every type matches itself, including types that
            // have no case below.
            if (typea == typeb)
                return true;
            // Each pair is listed in both directions, which makes the test symmetric: (DevLD4Plus,
            // DevLD4) and (DevLD4, DevLD4Plus) both return true. Types without a partner, such as
            // DevLD, DevSC2 or DevSC3n, fall to the default case and match only themselves;
            // (DevLD3, DevLD4) returns false.
            switch(typea)
            {
                case DeviceTypes.DevLD3:
                    istheSame = (typeb == DeviceTypes.DevLD3Plus);
                    break;
                case DeviceTypes.DevLD3Plus:
                    istheSame = (typeb == DeviceTypes.DevLD3);
                    break;
                case DeviceTypes.DevLD4:
                    istheSame = (typeb == DeviceTypes.DevLD4Plus);
                    break;
                case DeviceTypes.DevLD4Plus:
                    istheSame = (typeb == DeviceTypes.DevLD4);
                    break;
                case DeviceTypes.DevSC3:
                    istheSame = (typeb == DeviceTypes.DevSC3Plus);
                    break;
                case DeviceTypes.DevSC3Plus:
                    istheSame = (typeb == DeviceTypes.DevSC3);
                    break;
                case DeviceTypes.DevCK4:
                    istheSame = (typeb == DeviceTypes.DevCK4Plus);
                    break;
                case DeviceTypes.DevCK4Plus:
                    istheSame = (typeb == DeviceTypes.DevCK4);
                    break;
                case DeviceTypes.DevMLV:
                    istheSame = (typeb == DeviceTypes.DevMLVPlus);
                    break;
                case DeviceTypes.DevMLVPlus:
                    istheSame = (typeb == DeviceTypes.DevMLV);
                    break;
                case DeviceTypes.DevMLVCube:
                    istheSame = (typeb == DeviceTypes.DevMLVCubePlus);
                    break;
                case DeviceTypes.DevMLVCubePlus:
                    istheSame = (typeb == DeviceTypes.DevMLVCube);
                    break;
                case DeviceTypes.DevCK2D:
                    istheSame = (typeb == DeviceTypes.DevCK2DPlus);
                    break;
                case DeviceTypes.DevCK2DPlus:
                    istheSame = (typeb == DeviceTypes.DevCK2D);
                    break;
                default:
                    istheSame = false;
                    break;
            }
            return istheSame;
        }
        /// <summary>
        /// is the devicetype a 2D device
        /// </summary>
        /// <param name="dtype"></param>
        /// <returns>true if 2d device</returns>
        public static bool is2DDevice(DeviceTypes dtype)
        {
            bool is2ddevice = false;
            // The 2D set is the MLV, MLV Cube and CK2D families with their Plus variants, the same
            // pairs that isTheSameDeviceIgnorPlus links.
            if (dtype == DeviceTypes.DevMLV || dtype == DeviceTypes.DevMLVPlus || dtype == DeviceTypes.DevMLVCube || dtype == DeviceTypes.DevMLVCubePlus ||
                dtype == DeviceTypes.DevCK2D || dtype == DeviceTypes.DevCK2DPlus)
                is2ddevice = true;
            return is2ddevice;
        }
        /// <summary>
        /// is the devicetype a LD3 device
        /// </summary>
        /// <param name="dtype"></param>
        /// <returns>true if LD3</returns>
        public static bool isLD3Device(DeviceTypes dtype)
        {
            bool isld3device = false;
            // Plus variants count as well, so both DevLD3 and DevLD3Plus return true.
            if (dtype == DeviceTypes.DevLD3 || dtype == DeviceTypes.DevLD3Plus)
                isld3device = true;
            return isld3device;
        }
        /// <summary>
        /// is the devicetype a LD4 device
        /// </summary>
        /// <param name="dtype"></param>
        /// <returns>true if LD4</returns>
        public static bool isLD4Device(DeviceTypes dtype)
        {
            bool isld3device = false;
            // Only DevLD4 and DevLD4Plus return true; DevLD3 does not.
            if (dtype == DeviceTypes.DevLD4 || dtype == DeviceTypes.DevLD4Plus)
                isld3device = true;
            return isld3device;
        }

        /// <summary>
        /// Getting Picture of DeviceType
        /// </summary>
        /// <param name="type">Type of the Device</param>
        /// <returns>Bitmap</returns>
public static Bitmap Image(DeviceTypes type)
        {
            // Morpheus, Marvin and Douleus share one image, while each Plus variant has its own.
            // Types without a case, such as UpdateServer, AcceptanceTrial, DevSC3n or Unknown, get
            // the unknown-type image.
            switch (type)
            {
                case DeviceTypes.TransWin32:
                    return Resources.imageTypeTranswin32;
                case DeviceTypes.DataBaseServer:
                    return Resources.imageTypeDatabase;
                case DeviceTypes.Broadcast:
                    return Resources.imageTypeBroadcast;
                case DeviceTypes.BRARIVODiscovery:
                    return Resources.imageTypeBRARIVODiscovery;
                case DeviceTypes.Morpheus:
                case DeviceTypes.Marvin:
                case DeviceTypes.Douleus:
                    return Resources.imageTypeMorpheus;

                case DeviceTypes.DevMLV:
                    return Resources.imageTypeMLV;
                case DeviceTypes.DevMLVPlus:
                    return Resources.imageTypeMLVPlus;

                case DeviceTypes.DevMLVCube:
                    return Resources.imageTypeMLVCube;
                    case DeviceTypes.DevMLVCubePlus:
                    return Resources.imageTypeMLVCubePlus;
                    
                case DeviceTypes.DevCK2D:
                    return Resources.imageTypeCK2D;
                case DeviceTypes.DevCK2DPlus:
                    return Resources.imageTypeCK2DPlus;


                case DeviceTypes.DevLD:
                    return Resources.imageTypeDevLD;
                case DeviceTypes.DevLD3:
                    return Resources.imageTypeDevLD3;
                case DeviceTypes.DevLD3Plus:
                    return Resources.imageTypeDevLD3Plus;
                case DeviceTypes.DevLD4:
                    return Resources.imageTypeDevLD4;
                case DeviceTypes.DevLD4Plus:
                    return Resources.imageTypeDevLD4Plus;
                case DeviceTypes.DevCheck3:
                    return Resources.imageTypeDevCheck3;
                case DeviceTypes.DevCK4:
                    return Resources.imageTypeDevCk4;
                case DeviceTypes.DevCK4Plus:
                    return Resources.imageTypeDevCk4Plus;

                case DeviceTypes.DevSC:
                    return Resources.imageTypeDevSC;
                case DeviceTypes.DevSC2:
                    return Resources.imageTypeDevSC2;
                case DeviceTypes.DevSC3:
                    return Resources.imageTypeDevSC3;
                case DeviceTypes.DevSC3Plus:
                    return Resources.imageTypeDevSC3Plus;
                case DeviceTypes.DevOLV:
                    return Resources.imageTypeDevOLV;
                case DeviceTypes.DevSim10:
                    return Resources.imageTypeDevSim10;
                case DeviceTypes.DevFile:
                    return Resources.imageTypeDevFile;

                default:
                    return Resources.imageTypeUnknown;
            }
        }
    }
}
