/*
 * Builds each of the library's data types with sample values and prints what they read back. It
 * then calls fetch and preload handlers directly with hand-made event args, the way a storage
 * device plug-in would raise them to a host program. No device or loader is created, so each
 * handler is a plain delegate. For each operation the progress handler runs before the completion
 * handler, and both get the same state tag.
 */
using System;
using System.Collections.Generic;
using Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Repository;
using Zentevik.MiveLio.DicomFactory;

namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess.Example
{
    /// <summary>
    /// A caller of the library: builds its data types and passes its event args to handlers,
    /// as a host program and a storage device plug-in do.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        public static void Main()
        {
            // The four flags map by position to access, store, delete and query, so this device
            // claims all but delete. The list holds the SOP class UIDs it accepts.
            var capabilities = new Capabilities(true, true, false, true, new List<string> { "1.2.840.10008.5.1.4.1.1.2" });
            Console.WriteLine("Capabilities: access={0} store={1} delete={2} query={3} SOPs={4}",
                capabilities.SupportsAccess, capabilities.SupportsStore, capabilities.SupportsDelete,
                capabilities.SupportsQuery, string.Join(",", capabilities.SupportedSOPs));

            var entry = new IndexDicomObject(new DicomObject(), "index://patient/7/study/1", "STUDY", "archive-1");
            Console.WriteLine("IndexDicomObject: uri={0} type={1} device={2}", entry.IndexURI, entry.Type, entry.DeviceId);

            EventHandler<FetchProgressChangedEventArgs> fetchProgress = (sender, e) =>
                Console.WriteLine("Fetch progress {0}%: {1} new URI(s), state={2}", e.ProgressPercentage, e.UrisSincePreviousCall.Count, e.UserState);
            // Error?.Message ?? "none" prints "none" when the completion carries no exception, as
            // the call below passes null.
            EventHandler<FetchCompleteEventArgs> fetchCompleted = (sender, e) =>
                Console.WriteLine("Fetch completed: error={0} cancelled={1} {2} URI pair(s), state={3}", e.Error?.Message ?? "none", e.Cancelled, e.Result.Count, e.UserState);
            // Pairs the entry's index URI with a file URI. The same list is the progress batch and
            // the final result.
            var fetched = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(entry.IndexURI, "file:///data/study1.dcm") };
            // The progress and completion calls pass the same "fetch-1" state, so a handler can
            // match the two.
            fetchProgress(null, new FetchProgressChangedEventArgs(fetched, 100, "fetch-1"));
            fetchCompleted(null, new FetchCompleteEventArgs(null, false, fetched, "fetch-1"));

            // No plug-in is loaded here, so the preload events carry no loaded object.
            EventHandler<PreloadProgressChangedEventHandler> preloadProgress = (sender, e) =>
                Console.WriteLine("Preload progress {0}%: state={1}", e.ProgressPercentage, e.UserState);
            EventHandler<PreloadCompleteEventArgs> preloadCompleted = (sender, e) =>
                Console.WriteLine("Preload completed: error={0} cancelled={1} {2} object(s), state={3}", e.Error?.Message ?? "none", e.Cancelled, e.Result.Count, e.UserState);
            preloadProgress(null, new PreloadProgressChangedEventHandler(null, 50, "preload-1"));
            // Result must be a list, even an empty one, because the handler reads Count without a
            // null check. Here it prints 0 objects with the timeout message and cancelled=True.
            preloadCompleted(null, new PreloadCompleteEventArgs(new TimeoutException("device did not answer"), true, new List<ILoadableDicomObject>(), "preload-1"));
        }
    }
}
