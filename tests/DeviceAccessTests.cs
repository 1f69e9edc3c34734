/*
 * Checks the DeviceAccess types from a caller's side. Constructors must hand back exactly what
 * they were given, by reference where a list or object is passed. Event args must reach
 * EventHandler delegates unchanged. The PreloadingMode numbers must stay as they are. Every
 * proposed type must carry the same non-fatal Obsolete warning. The tests share no state, and each
 * one builds its own inputs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository;
using Zentevik.MiveLio.DicomFactory;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Tests
{
    /// <summary>
    /// One test for each job of the library, as a caller builds and reads its types.
    /// </summary>
    public class DeviceAccessTests
    {
        /// <summary>
        /// Stands for a loaded object without implementing the interface by hand.
        /// </summary>
        public class UncalledProxy : DispatchProxy
        {
            /// <summary>
            /// Every member call on a proxy throws. A test using it therefore proves the library
            /// only stores and returns the reference and never calls into it.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void CapabilitiesReadBackAsGivenAndKeepTheSopListByReference()
        {
            var sops = new List<string> { "1.2.840.10008.5.1.4.1.1.2" };
            var capabilities = new Capabilities(true, false, true, false, sops);

            Assert.True(capabilities.SupportsAccess);
            Assert.False(capabilities.SupportsStore);
            Assert.True(capabilities.SupportsDelete);
            Assert.False(capabilities.SupportsQuery);
            // The list is changed after construction. The count of 2 shows Capabilities keeps the
            // caller's list and does not take a copy.
            sops.Add("1.2.840.10008.5.1.4.1.1.4");
            Assert.Same(sops, capabilities.SupportedSOPs);
            Assert.Equal(2, capabilities.SupportedSOPs.Count);
            // A null SOP list is accepted and read back as null, so readers of SupportedSOPs must
            // allow for null.
            Assert.Null(new Capabilities(false, false, false, true, null).SupportedSOPs);
        }

        [Fact]
        public void IndexDicomObjectReadsBackAsGivenAndDefaultsToNull()
        {
            var header = new DicomObject();
            var entry = new IndexDicomObject(header, "index://study/1", "STUDY", "device-a");

            Assert.Same(header, entry.Result);
            Assert.Equal("index://study/1", entry.IndexURI);
            Assert.Equal("STUDY", entry.Type);
            Assert.Equal("device-a", entry.DeviceId);
            // default gives a value whose properties all read null, so IndexDicomObject is a value
            // type. For a class, these property reads would throw.
            var empty = default(IndexDicomObject);
            Assert.Null(empty.Result);
            Assert.Null(empty.IndexURI);
            Assert.Null(empty.Type);
            Assert.Null(empty.DeviceId);
        }

        [Fact]
        public void FetchEventsReachHandlersWithTheirUrisErrorAndState()
        {
            var state = new object();
            var uris = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("index://a", "file://a") };
            var error = new InvalidOperationException("device offline");
            // The handlers capture their args into these locals so the asserts can inspect exactly
            // what each delegate received.
            FetchProgressChangedEventArgs progress = null;
            FetchCompleteEventArgs completed = null;
            EventHandler<FetchProgressChangedEventArgs> onProgress = (sender, e) => progress = e;
            EventHandler<FetchCompleteEventArgs> onCompleted = (sender, e) => completed = e;

            onProgress(this, new FetchProgressChangedEventArgs(uris, 40, state));
            onCompleted(this, new FetchCompleteEventArgs(error, true, uris, state));

            Assert.Same(uris, progress.UrisSincePreviousCall);
            Assert.Equal(40, progress.ProgressPercentage);
            Assert.Same(state, progress.UserState);
            Assert.Same(error, completed.Error);
            Assert.True(completed.Cancelled);
            Assert.Same(uris, completed.Result);
            Assert.Same(state, completed.UserState);
        }

        [Fact]
        public void PreloadEventsReachHandlersWithTheLoadedObjectsErrorAndState()
        {
            var state = new object();
            // DispatchProxy.Create yields an ILoadableDicomObject without a hand-written class.
            // This needs ILoadableDicomObject to be an interface and UncalledProxy to be a
            // non-sealed class with a parameterless constructor.
            var loaded = DispatchProxy.Create<ILoadableDicomObject, UncalledProxy>();
            var result = new List<ILoadableDicomObject> { loaded };
            var error = new InvalidOperationException("pixels missing");
            PreloadProgressChangedEventHandler progress = null;
            PreloadCompleteEventArgs completed = null;
            EventHandler<PreloadProgressChangedEventHandler> onProgress = (sender, e) => progress = e;
            EventHandler<PreloadCompleteEventArgs> onCompleted = (sender, e) => completed = e;

            onProgress(this, new PreloadProgressChangedEventHandler(loaded, 100, state));
            onCompleted(this, new PreloadCompleteEventArgs(error, false, result, state));

            Assert.Same(loaded, progress.LoadableDicomObject);
            Assert.Equal(100, progress.ProgressPercentage);
            Assert.Same(state, progress.UserState);
            Assert.Same(error, completed.Error);
            Assert.False(completed.Cancelled);
            Assert.Same(result, completed.Result);
            Assert.Same(state, completed.UserState);
        }

        [Fact]
        public void PreloadingModesKeepTheirContractNumbers()
        {
            // The modes start at 1, so 0, the enum's default, names no mode. The count check makes
            // adding or removing a member fail this test.
            Assert.Equal(1, (int)PreloadingMode.HeaderOnly);
            Assert.Equal(2, (int)PreloadingMode.PixelsOnly);
            Assert.Equal(3, (int)PreloadingMode.HeaderAndPixels);
            Assert.Equal(3, Enum.GetValues<PreloadingMode>().Length);
        }

        [Fact]
        public void ProposedInterfacesWarnTheirCallersAndTheStatusConstantsStay()
        {
            var proposed = new[]
            {
                typeof(Capabilities), typeof(IndexDicomObject), typeof(IDeviceAccess),
                typeof(IDeviceAccessFactory), typeof(ILoader), typeof(ILoadableDicomObject),
            };
            foreach (var type in proposed)
            {
                var marking = type.GetCustomAttribute<ObsoleteAttribute>();
                // If a type lost its Obsolete attribute, marking would be null and this line would
                // throw, failing the test. IsError false means using these types compiles with a
                // warning, not an error.
                Assert.Equal("PROPOSED INTERFACE USED. It will not be stable until the release of 11.1", marking.Message);
                Assert.False(marking.IsError);
            }

            // InterfaceStatus is looked up by its full name. A rename or namespace move makes
            // status null and fails the test at the next line.
            var status = typeof(IDeviceAccess).Assembly.GetType("Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.InterfaceStatus");
            // GetRawConstantValue reads the const literals. The proposed prefix, trailing space
            // included, is exactly how the Obsolete message above begins.
            Assert.Equal("PROPOSED INTERFACE USED. ", status.GetField("ProposedInterfacePrefix").GetRawConstantValue());
            Assert.Equal("DEPRECATED INTERFACE USED. ", status.GetField("DeprecatedInterfacePrefix").GetRawConstantValue());
            Assert.Equal("DISPOSED INTERFACE USED. So use it at your own risk.", status.GetField("DisposedInterface").GetRawConstantValue());
        }
    }
}
