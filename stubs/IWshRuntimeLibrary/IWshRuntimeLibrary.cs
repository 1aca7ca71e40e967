// Stand-in for the interop assembly of the Windows Script Host runtime (Scripting.FileSystemObject),
// with the members the client calls: GetFolder(path).Size. The interfaces are late-bound (IDispatch),
// so on Windows the calls reach the real COM object by name; where no such object exists (Mono),
// creating it fails and the client's caller returns its fallback.
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [ComImport, Guid("2A0B9D10-4B87-11D3-A97A-00104B365C9F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FileSystemObject
    {
        [DispId(10011)]
        Folder GetFolder([MarshalAs(UnmanagedType.BStr)] string FolderPath);
    }

    [ComImport, Guid("C7C3F5A2-88A3-11D0-ABCB-00A0C90FFFC0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Folder
    {
        [DispId(10008)]
        object Size { get; }
    }
}
