/*
 * Provides COM interface IIDs as GUID constants.
 */
using System;

namespace alrifen.Interop
{
  /// <summary>Class containing known GUIDs for well-known COM interfaces.</summary>
  public static class KnownGuids
  {
    /// <summary>GUID for the IID_IClassFactory interface ({00000001-0000-0000-C000-000000000046}).</summary>
    public static readonly Guid IID_IClassFactory = new Guid("00000001-0000-0000-C000-000000000046");

    /// <summary>
    /// Held as a static readonly Guid, so it is parsed once for the whole process.
    /// </summary>
    public static readonly Guid IID_IHttpNegotiate = new Guid("79eac9d2-baf9-11ce-8c82-00aa004ba90b");
  }
}
