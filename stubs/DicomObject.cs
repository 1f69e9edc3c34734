// Stand-in for DicomObject of the maker's DicomFactory library, which no package registry serves.
// The DeviceAccess interfaces only pass it through and call none of its members, so it has none.
namespace Zentevik.MiveLio.DicomFactory
{
    /// <summary>
    /// A DICOM data set: a header, with or without its pixel data.
    /// </summary>
    public class DicomObject
    {
    }
}
