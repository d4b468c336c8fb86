using System;
using System.Security;
using System.Text;

namespace NORTAVIO.Utility {
/// <summary>
/// This class gives access to general information about the nortavio library version,
/// e.g. the major, minor and develop number of the library.
/// </summary>
public class LibInfo {

  /// <summary>
  /// This function checks whether a dependent static library has been evaluated compiled
  /// and that the NotEvaluated class replace of the original static class worked.<br/>
  /// This function will assert when it encounters an error,
  /// e.g. a not replaced class.<br/>
  /// This function is solely for debugging purposes of the library building.
  /// </summary>
  public static bool evaluateLibDependencies() {
    return NativeMethods.nortavio_Utility_LibInfo_evaluateLibDependencies();
  }


  /// <summary>
  /// Returns the library version as a string.
  /// The kernel library and the utility library should have the same version.
  /// </summary>
  public static string libVersion() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_Utility_LibInfo_libVersion(s, new UIntPtr((uint)s.Capacity));
    if (retVal < 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_Utility_LibInfo_libVersion");
    return s.ToString();
  }


  /// <summary>
  /// Returns the major version number.
  /// Kernel library and Utility library should have the same version.
  /// </summary>
  public static int libVersionMajor() {
    return NativeMethods.nortavio_Utility_LibInfo_libVersionMajor();
  }


  /// <summary>
  /// Returns the minor version number.
  /// Kernel library and Utility library should have the same version.
  /// </summary>
  public static int libVersionMinor() {
    return NativeMethods.nortavio_Utility_LibInfo_libVersionMinor();
  }


  /// <summary>
  /// Returns the develop version number.
  /// Kernel library and Utility library should have the same version.
  /// </summary>
  public static int libVersionDevel() {
    return NativeMethods.nortavio_Utility_LibInfo_libVersionDevel();
  }


  /// <summary>
  /// Returns the revision number.
  /// </summary>
  public static string libVersionRevision() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_Utility_LibInfo_libVersionRevision(s, new UIntPtr((uint)s.Capacity));
    if (retVal < 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_Utility_LibInfo_libVersionRevision");
    return s.ToString();
  }


  /// <summary>
  /// Returns the library version as a string.
  /// Returns all version numbers for each dependent library,
  /// which is in particular the utility library.
  /// </summary>
  public static string getDependentLibVersions() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_Utility_LibInfo_getDependentLibVersions(s, new UIntPtr((uint)s.Capacity));
    if (retVal < 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_Utility_LibInfo_getDependentLibVersions");
    return s.ToString();
  }

}

}
