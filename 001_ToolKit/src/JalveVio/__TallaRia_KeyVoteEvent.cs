/*
 * Declares a delegate for COM interop that takes two 16-bit integers and a string marshaled as a
 * BSTR.
 */
namespace JalveVio
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime treats this delegate as the same type as any other declared with this GUID and
    /// name.
    /// </summary>
    [TypeIdentifier("64e4c278-deca-4de1-8244-f47f906fd7fb", "JalveVio.__TallaRia_KeyVoteEventHandler")]
    public delegate void __TallaRia_KeyVoteEventHandler([In] short ID, [In] short iMode, [In, MarshalAs(UnmanagedType.BStr)] string sInfo);
}
