using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Zentevik.MiveLio.DicomFactory;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository
{
    /// <summary>
    /// structure which has all the devise capabilities (storedevice, datadevice, device).
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public struct Capabilities
    {
        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="access">if true supports reading data.</param>
        /// <param name="store">if true supports writing data.</param>
        /// <param name="delete">if true supports deleting data.</param>
        /// <param name="query">if true is a datadevice (query service).</param>
        /// <param name="supportedSOPs">lsit of the supported SOPSs.</param>
        public Capabilities(bool access, bool store, bool delete, bool query, IList<string> supportedSOPs)
            : this()
        {
            // All five values are set only here through private setters, so a capability set stays
            // fixed after construction.
            SupportsAccess = access;
            SupportsStore = store;
            SupportsDelete = delete;
            SupportsQuery = query;
            // The list reference is kept as given, not copied, and may be null; a caller that
            // changes the list later also changes what this struct reports.
            SupportedSOPs = supportedSOPs;
        }

        /// <summary>
        /// gets a value indicating whether SupportsAccess. 
        /// </summary>
        public bool SupportsAccess { get; private set; }

        /// <summary>
        /// gets a value indicating whether SupportsStore. 
        /// </summary>
        public bool SupportsStore { get; private set; }

        /// <summary>
        /// gets a value indicating whether SupportsDelete. 
        /// </summary>
        public bool SupportsDelete { get; private set; }

        /// <summary>
        /// gets a value indicating whether SupportsQuery. 
        /// </summary>
        public bool SupportsQuery { get; private set; }

        /// <summary>
        /// gets the SupportedSOPs. 
        /// </summary>
        public IList<string> SupportedSOPs { get; private set; }
    }

    /// <summary>
    /// FetchComplete EventArgs
    /// </summary>
    public class FetchCompleteEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="error">Error reported.</param>
        /// <param name="cancelled">Cancelled flag.</param>
        /// <param name="inResult">fetch operation result.</param>
        /// <param name="userState">User state.</param>
        public FetchCompleteEventArgs(Exception error, bool cancelled, IList<KeyValuePair<string, string>> inResult, object userState)
            : base(error, cancelled, userState)
        {
            // The Result pairs use the same shape as the batch Fetch return, so one consumer can
            // handle both the sync and async paths.
            Result = inResult;
        }

        /// <summary>
        /// Gets the result of the fetch operation.
        /// </summary>
        public IList<KeyValuePair<string, string>> Result { get; private set; }
    }


    /// <summary>
    /// FetchProgressChanged Event Args
    /// </summary>
    public class FetchProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inUrisSincePreviousCall">URIs fetched since the previous event.</param>
        /// <param name="progressPercentage">Query operation progress percentage.</param>
        /// <param name="userState">User state.</param>
        public FetchProgressChangedEventArgs(IList<KeyValuePair<string, string>> inUrisSincePreviousCall, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            // This holds only the URIs finished since the last progress event, not a running
            // total, so a listener must accumulate them to get the full set.
            UrisSincePreviousCall = inUrisSincePreviousCall;
        }

        /// <summary>
        /// Gets the last URIs since the last event.
        /// </summary>
        public IList<KeyValuePair<string, string>> UrisSincePreviousCall { get; private set; }
    }


    /// <summary>
    /// PreloadComplete Event Args
    /// </summary>
    public class PreloadCompleteEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="error">Error reported.</param>
        /// <param name="cancelled">Cancelled flag.</param>
        /// <param name="inResult">Preload operation result.</param>
        /// <param name="userState">User state.</param>
        public PreloadCompleteEventArgs(Exception error, bool cancelled, IList<ILoadableDicomObject> inResult, object userState)
            : base(error, cancelled, userState)
        {
            // Each loadable object in Result is IDisposable, so whoever consumes the completion
            // event has to dispose of it.
            Result = inResult;
        }

        /// <summary>
        /// Gets the preload operation result.
        /// </summary>
        public IList<ILoadableDicomObject> Result { get; private set; }
    }


    /// <summary>
    /// PreloadProgressChanged Event Args.
    /// </summary>
    public class PreloadProgressChangedEventHandler : ProgressChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="loadableObject">Loadable Dicom Object.</param>
        /// <param name="progressPercentage">Preload operation progress percentage.</param>
        /// <param name="userState">User state.</param>
        public PreloadProgressChangedEventHandler(ILoadableDicomObject loadableObject, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            // One event carries a single loaded object; the progress percentage comes from the
            // base class and is not checked against a 0 to 100 range here.
            LoadableDicomObject = loadableObject;
        }

        /// <summary>
        /// Gets the result of the preloaded dicom object.
        /// </summary>
        public ILoadableDicomObject LoadableDicomObject { get; private set; }
    }


    /// <summary>
    /// This structure is used in GetXXX operation. it holds a dicom header and the index
    /// uri of the corespondant dicom image.
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public struct IndexDicomObject
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Dicom Object.</param>
        /// <param name="indexURI">Index URI of the object.</param>
        /// <param name="type">Type of the object.</param>
        /// <param name="deviceId">Device Id.</param>
        public IndexDicomObject(DicomObject result, string indexURI, string type, string deviceId) :
            this()
        {
            // Because this is a struct, default(IndexDicomObject) leaves all four members null, so
            // a caller cannot assume Result or IndexURI is set.
            Result = result;
            IndexURI = indexURI;
            Type = type;
            // DeviceId records which device produced the entry, so query results merged from
            // several devices can still be told apart.
            DeviceId = deviceId;
        }

        /// <summary>
        /// Gets the dicom object.
        /// </summary>
        public DicomObject Result { get; private set; }

        /// <summary>
        /// Gets the IndexURI.
        /// </summary>
        public string IndexURI { get; private set; }

        /// <summary>
        /// Gets the Type.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Gets the Device ID.
        /// </summary>
        public string DeviceId { get; private set; }
    }

    
    /// <summary>
    /// This device fetches data acording to the device identifier.
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public interface IDeviceAccess
    {
        /// <summary>
        /// Gets the index uri of the given dicom header.
        /// </summary>
        /// <param name="indexURI">Index URI for the data</param>
        /// <param name="formatHint">format hint.</param>
        /// <returns>the index uri OR empty identifier.</returns>        
        string Fetch(string indexURI, string[] formatHint);
        
        /// <summary>
        /// Gets the index uri of the given dicom header. (Batch version)
        /// </summary>
        /// <param name="indexURI">Index URI for the data</param>
        /// <param name="formatHint">format hint.</param>
        /// <returns>the index uri OR empty identifier.</returns>        
        IList<KeyValuePair<string, string>> Fetch(string[] indexURI, string[] formatHint);

        /// <summary>
        /// Event raised when the fetch process is complete,
        /// successfully or not.
        /// </summary>
        event EventHandler<FetchCompleteEventArgs> FetchCompleted;

        /// <summary>
        /// Event raised during fetching process to notify progress.
        /// </summary>
        event EventHandler<FetchProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Async Fetch operation, it will responde with the approrate index uri.
        /// </summary>
        /// <param name="indexURI">Index URI for the data</param>
        /// <param name="formatHint">format hint.</param>
        /// <param name="userState">user-event complete argument.</param>
        void FetchAsync(string[] indexURI, string[] formatHint, object userState);
        
        /// <summary>
        /// Cancel the actual fetch operation. This is not an abort operation, so
        /// if the operation is not cancelable, maybe the operation cannot be cancel.
        /// </summary>
        /// <param name="userState">fetch operation identifier.</param>
        void CancelAsync(Object userState);

        /// <summary>
        /// Stores the given dicom object.
        /// </summary>
        /// <param name="objectToStore">Dicom object to store.</param>
        /// <param name="failureReason">Store failure reason.</param>
        /// <returns>the index uri for the stored data.</returns>
        string Store(DicomObject objectToStore, out string failureReason);

        /// <summary>
        /// Stores the given dicom object.
        /// </summary>
        /// <param name="objectToStoreCln">Collection of dicom objects to be stored.</param>
        /// <param name="failedInstances">Failed instances</param>
        /// <param name="failureReason">Store failure reason.</param>
        /// <returns>the index uri for the stored data.</returns>
        IList<string> Store(IList<DicomObject> objectToStoreCln, out IList<string> failedInstances, out string failureReason);

        /// <summary>
        /// Stores only the header log refered by the sourceURI.
        /// </summary>
        /// <param name="sourceUri">STore Header log URI.</param>
        /// <param name="failureReason">Failure store reason.</param>
        /// <returns>indexURI of the of object stored.</returns>
        string Store(string sourceUri, out string failureReason);


        /// <summary>
        /// This is used to store the given header and bulk data in location referred by the data device. 
        /// </summary>
        /// <param name="headerToStore">Header object to be stored.</param>
        /// <param name="bulkToStore">Bulk data strean to be stored.</param>
        /// <param name="failureReason">Store failure reason.</param>
        /// <returns>index uri abount the newly stored composite.</returns>
        string Store(DicomObject headerToStore, Stream bulkToStore, out string failureReason);

        /// <summary>
        /// Erase the entitity given by the index uri.
        /// </summary>
        /// <param name="indexURI">Index URI of the entity to be removed.</param>
        /// <returns>True if was successfully removed, false if not.</returns>
        bool Delete(string indexURI);

        /// <summary>
        /// Gets the capabilities of the device.
        /// </summary>
        Capabilities Capabilities { get; }

        /// <summary>
        /// Gets 1-n dicom patient objects that matchs the given dicom tags inside the object
        /// fill representation.
        /// </summary>
        /// <param name="queryFilter">query filter dicom object.</param>
        /// <returns>a list containing the IndexDicomObject.</returns>
        IList<IndexDicomObject> GetPatient(DicomObject queryFilter);

        /// <summary>
        /// Gets 1-n dicom study objects that matchs the given dicom tags inside the object
        /// fill representation.
        /// </summary>
        /// <param name="queryFilter">query filter dicom object.</param>
        /// <returns>a list containing the IndexDicomObject.</returns>
        IList<IndexDicomObject> GetStudy(DicomObject queryFilter);

        /// <summary>
        /// Gets 1-n dicom series objects that matchs the given dicom tags inside the object
        /// fill representation.
        /// </summary>
        /// <param name="queryFilter">query filter dicom object.</param>
        /// <returns>a list containing the IndexDicomObject.</returns>
        IList<IndexDicomObject> GetSeries(DicomObject queryFilter);

        /// <summary>
        /// Gets 1-n leaf dicom objects that matchs the given dicom tags inside the object
        /// fill representation.
        /// </summary>
        /// <param name="queryFilter">query filter dicom object.</param>
        /// <returns>a list containing the IndexDicomObject.</returns>
        IList<IndexDicomObject> GetLeaf(DicomObject queryFilter);

        /// <summary>
        /// Gets the index dicom object representation of the given index uri.
        /// </summary>
        /// <param name="indexURI">index uri of the given header.</param>
        /// <returns>DicomObject representation.</returns>
        IndexDicomObject GetObject(string indexURI);

        /// <summary>
        /// Gets the index dicom object representation of the parent of the given index uri.
        /// </summary>
        /// <param name="indexURI">index uri of the given header.</param>
        /// <returns>DicomObject representation.</returns>
        IndexDicomObject GetParent(string indexURI);
    
        /// <summary>
        /// Gets all children items of the given index uri.
        /// </summary>
        /// <param name="indexURI">index uri of the given header.</param>
        /// <returns>list of index dicom object.</returns>
        IList<IndexDicomObject> GetChildren(string indexURI);
    }
}
