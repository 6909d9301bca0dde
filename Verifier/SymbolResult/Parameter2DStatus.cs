using Ixberel.IO.Localization;

//---------------------------------------------------------
//this file is part of SymbolResult
//---------------------------------------------------------
namespace Verifier.SymbolResult
{
  //---------------------------------------------------------
  /// <summary>
  /// Operators on 2D parameter states
  /// </summary>
  public class Parameter2DStatus
  {
    //---------------------------------------------------------
    /// <summary>
    /// wether an status contains an operand
    /// </summary>
    /// <param name="status"></param>
    /// <param name="operand"></param>
    /// <returns></returns>
    public static bool Contains(Parameter2DStati status, Parameter2DStati operand)
    {
      // An empty operand never counts as contained, although status & 0 == 0 would otherwise make
      // it true.
      if (operand == 0) return false;
      return ((status & operand) == operand);
    }

    //---------------------------------------------------------
    /// <summary>
    /// wether an status intersects an operand
    /// </summary>
    /// <param name="status"></param>
    /// <param name="operand"></param>
    /// <returns></returns>
    public static bool Intersect(Parameter2DStati status, Parameter2DStati operand)
    {
      // True when at least one flag is shared; unlike Contains, it does not need all of them.
      return ((status & operand) != 0);
    }//Intersect

    //---------------------------------------------------------
    /// <summary>
    /// converts a string to a 2D parameter status
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    public static Parameter2DStati Parse(string status)
    {
      switch (status)
      {
        case "1":
        case "EMean":
          return Parameter2DStati.EMean;
        case "2":
        case "ESigma":
          return Parameter2DStati.ESigma;
        case "4":
        case "EMin":
          return Parameter2DStati.EMin;
        case "8":
        case "ELDEC":
          return Parameter2DStati.ELDEC;
        case "16":
        case "ELQUART":
          return Parameter2DStati.ELQUART;
        case "32":
        case "EMEDIAN":
          return Parameter2DStati.EMEDIAN;
        case "64":
        case "EUQUART":
          return Parameter2DStati.EUQUART;
        case "128":
        case "EUDEC":
          return Parameter2DStati.EUDEC;
        case "256":
        case "EMax":
          return Parameter2DStati.EMax;
        case "512":
        case "ESpecail":
          return Parameter2DStati.ESpecail;
        default:
          return (Parameter2DStati)int.Parse(status);
      }
    }//Parse
  }//Parameter2DStatus
}
