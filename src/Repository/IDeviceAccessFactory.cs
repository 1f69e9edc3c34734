using System;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository
{
    /// <summary>
    /// Interface associated to the device access factory
    /// </summary>
    [Obsolete(InterfaceStatus.ProposedInterfacePrefix + "It will not be stable until the release of 11.1")]
    public interface IDeviceAccessFactory
    {
        /// <summary>
        /// This method creates store device from the given device identifier.
        /// </summary>
        /// <param name="deviceId">store device identifier.</param>
        /// <returns>IDeviceAccess implementation or an empty device.</returns>
        IDeviceAccess CreateStorageDevice(string deviceId);

        /// <summary>
        /// This method creates a prefetcher for loading instances. 
        /// </summary>
        /// <param name="compositeURI">dicom image uri.</param>
        /// <returns>An implemented loader for the corresponding composite uri.</returns>
        ILoader CreateLoader(string compositeURI);
    }
}
