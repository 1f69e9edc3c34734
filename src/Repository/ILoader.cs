using System;
using System.Collections.Generic;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository
{
    /// <summary>
    /// Enumaeration that identifies the preloading modes.
    /// </summary>
    public enum PreloadingMode
    {
        /// <summary>
        /// Loads the header of a dicom object.
        /// </summary>
        HeaderOnly = 1,

        /// <summary>
        /// Loads the pixel object of a dicom object.
        /// If the dicom object does not support pixels
        /// the loading fails.
        /// </summary>
        PixelsOnly = 2,

        /// <summary>
        /// Loads the header and pixel object of a dicom object.
        /// If the dicom object does not support pixels
        /// only the header is loaded.
        /// </summary>
        HeaderAndPixels = 3
    }

    /// <summary>
    /// This interface defines the main methods used to prefetch data.
    /// Implements the preloading strategy
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public interface ILoader
    {
        /// <summary>
        /// Gets a flag indicating if the ILoader supports pixel loading.
        /// </summary>
        bool SupportsPixelLoading { get; }   

        /// <summary>
        /// Create a composic reference from the uri.
        /// </summary>
        /// <param name="compositeURI">URI of the composite.</param>
        /// <returns>a loadabledicomobject referring to the dicom object.</returns>
        ILoadableDicomObject GetComposite(string compositeURI);

        /// <summary>
        /// Create several composic reference from the uri.
        /// </summary>
        /// <param name="compositeURIs">an array of URIs of composites.</param>
        /// <returns>a list of loadabledicomobject referring to the dicom objects.</returns>
        IList<ILoadableDicomObject> GetComposites(string[] compositeURIs);

        /// <summary>
        /// Performs a load on the given composites.
        /// </summary>
        /// <param name="composite">an transient container that references the composite.</param>
        /// <param name="preloadingMode">preloading mode.</param>
        void PreLoad(IList<ILoadableDicomObject> composite, int preloadingMode);

        
        /// <summary>
        /// Performs async version of preloading the given instances.
        /// </summary>
        /// <param name="composite">composites to load.</param>
        /// <param name="preloadingMode">preloading mode.</param>
        /// <param name="userState">user-defined object that is passed.</param>
        void PreloadAsync(IList<ILoadableDicomObject> composite, int preloadingMode, object userState);

        /// <summary>
        /// Cancel the preload operation. This is not an abort operation, so
        /// if the operation is not cancelable, maybe the operation cannot be cancel.
        /// </summary>
        /// <param name="userState">preload operation identifier.</param>
        void CancelAsync(Object userState);

        /// <summary>
        /// Event raised when the process that preloads all given instances is complete,
        /// successfully or not.
        /// </summary>
        event EventHandler<PreloadCompleteEventArgs> PreloadCompleted;

        /// <summary>
        /// Event raised during preloading process to notify progress.
        /// </summary>
        event EventHandler<PreloadProgressChangedEventHandler> ProgressChanged;
    }
}
