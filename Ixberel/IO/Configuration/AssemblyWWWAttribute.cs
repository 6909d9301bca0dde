/*
 * Declares an assembly-level attribute that carries one string, set by the constructor and
 * readable or replaceable through the WWW property.
 */
using System;

///<summary>
///Benötigte Kennung für AssemblyStart.cs
///</summary>
namespace Ixberel.IO.Configuration
{
  #region AssemblyWWW-Attribut

  [AttributeUsage(AttributeTargets.Assembly)]
  public sealed class AssemblyWWWAttribute : Attribute
  {
    private String _www;

    public String WWW
    {
      get { return _www; }
      set { _www = value; }
    }

    public AssemblyWWWAttribute(String www)
    {
      _www = www;
    }
  }

  #endregion
}
