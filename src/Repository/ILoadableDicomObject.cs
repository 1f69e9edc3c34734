using System;
using Zentevik.MiveLio.DicomFactory;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository
{
    /// <summary>
    /// This structure represents the loadable object pattern.
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public interface ILoadableDicomObject : IDisposable
    {
        /// <summary>
        /// Gets an header object representation.
        /// </summary>
        DicomObject Header { get; }

        /// <summary>
        /// Gets a pixel pointer object of a pixel object representation.
        /// This should be only used when SupportsPixelLoading  is set to true.
        /// </summary>
        IntPtr Pixels { get; }

        /// <summary>
        /// Gets the uri of the object.
        /// </summary>
        string URI { get; }

        /// <summary>
        /// Flag the indicates if the given dicom object has pixels.
        /// </summary>
        bool SupportsPixelLoading { get; }
    }
}
