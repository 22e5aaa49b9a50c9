// Stand-in for the platform's server: the domain resource routes (chunked batch upload, current and
// legacy forms, and the download of an uploaded file) and the domain notification long poll.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.domainnotification.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.loader;

namespace alnevan.platformserver
{
    public partial class PlatformServer
    {
        private class UploadedFile
        {
            public string Name;
            public string BatchId;
            public readonly SortedDictionary<long, byte[]> Chunks = new SortedDictionary<long, byte[]>();
            public bool Done;
            public string Checksum;
        }

        private readonly Dictionary<string, UploadedFile> _files = new Dictionary<string, UploadedFile>();

        /// <summary>The bytes of the uploaded file of that name in base64, once its last chunk arrived; else null.</summary>
        public string UploadedContent(string fileName)
        {
            lock (_sync)
            {
                var file = _files.Values.LastOrDefault(f => f.Done && f.Name == fileName);
                return file == null ? null : Convert.ToBase64String(file.Chunks.Values.SelectMany(c => c).ToArray());
            }
        }

        /// <summary>The checksum the client sent with the last chunk of that file.</summary>
        public string UploadedChecksum(string fileName)
        {
            lock (_sync)
            {
                var file = _files.Values.LastOrDefault(f => f.Done && f.Name == fileName);
                return file == null ? null : file.Checksum;
            }
        }

        private Reply resource(string path, Dictionary<string, string> query, string body)
        {
            string token;
            query.TryGetValue("sessionToken", out token);
            bool known;
            lock (_sync) { known = token != null && _sessionTokens.Contains(token); }
            if (!known)
            {
                return new Reply(401, "text/plain", "Session is not valid");
            }

            var segments = path.Split('/');
            var legacy = path.Contains("/batchupload/");
            string action = legacy ? segments[Array.IndexOf(segments, "batchupload") + 1] : segments.Last();
            var at = Array.IndexOf(segments, action);
            Func<int, string> segment = i => segments[at + i];

            switch (action)
            {
                case "sessionstart":
                case "startbatchsession":
                    return startBatch(Guid.NewGuid().ToString("N"), body);
                case "sessionrestart":
                    return startBatch(segment(1), body);
                case "restartbatchsession":
                    return startBatch(query["batchId"], body);
                case "fileupload":
                    return uploadChunk(segment(1), segment(2), query, body);
                case "uploadfilechunk":
                    return uploadChunk(query["batchId"], query["fileId"], query, body);
                case "cancel":
                    return cancelBatch(segment(1), segments.Length > at + 2 ? segment(2) : null);
                case "cancelbatchupload":
                    return cancelBatch(query["batchId"], null);
                case "cancelfileupload":
                    return cancelBatch(query["batchId"], query["fileId"]);
            }

            // A download names the uploaded file's id somewhere in its path or query; it gets the bytes
            // whole, or one chunk of them from the start position asked.
            lock (_sync)
            {
                var id = _files.Keys.FirstOrDefault(k => path.Contains(k) || query.Values.Contains(k));
                if (id != null && _files[id].Done)
                {
                    var bytes = _files[id].Chunks.Values.SelectMany(c => c);
                    string start;
                    if (query.TryGetValue("startPosition", out start))
                    {
                        bytes = bytes.Skip(int.Parse(start)).Take((int)ChunkSize * 1024);
                    }
                    return new Reply(200, "application/octet-stream", null) { Data = bytes.ToArray() };
                }
            }
            return new Reply(404, "text/plain", "No such resource");
        }

        private Reply startBatch(string batchId, string body)
        {
            var names = XElement.Parse(body).Elements("File").Select(f => f.Value).ToList();
            var result = new StartBatchResult { BatchId = batchId, ChunkSize = ChunkSize, MaxConcurrentUploads = 2 };
            lock (_sync)
            {
                foreach (var name in names)
                {
                    var fileId = Guid.NewGuid().ToString();
                    _files[fileId] = new UploadedFile { Name = name, BatchId = batchId };
                    result.FileIds.Add(fileId);
                }
            }
            return Reply.Xml(new StartBatchResultLoader().CreateXml(result).ToString());
        }

        private Reply uploadChunk(string batchId, string fileId, Dictionary<string, string> query, string body)
        {
            lock (_sync)
            {
                UploadedFile file;
                if (!_files.TryGetValue(fileId, out file) || file.BatchId != batchId)
                {
                    return new Reply(404, "text/plain", "Unknown file");
                }
                file.Chunks[long.Parse(query["chunk"])] = Convert.FromBase64String(body);
                if (string.Equals(query["done"], "true", StringComparison.OrdinalIgnoreCase))
                {
                    file.Done = true;
                    string checksum;
                    query.TryGetValue("checksum", out checksum);
                    file.Checksum = checksum;
                }
            }
            return new Reply(200, "text/plain", string.Empty);
        }

        /// <summary>Drops the batch's files, or only the one named when a file id is given.</summary>
        private Reply cancelBatch(string batchId, string fileId)
        {
            lock (_sync)
            {
                foreach (var id in _files.Where(f => f.Value.BatchId == batchId && (fileId == null || f.Key == fileId)).Select(f => f.Key).ToList())
                {
                    _files.Remove(id);
                }
            }
            return new Reply(200, "text/plain", string.Empty);
        }

        /// <summary>
        /// The long poll answers at once with the watched entity definitions saved since each item's
        /// timestamp; with none, it waits up to the request's time (at most two seconds here) and
        /// answers with no items.
        /// </summary>
        private Reply notification(string operation, Dictionary<string, string> form)
        {
            string requestXml;
            if (operation != "notify" || !form.TryGetValue("NotificationRequest", out requestXml))
            {
                return new Reply(200, "text/xml", string.Empty);
            }

            var request = new NotificationRequestLoader().CreateFromXml(XElement.Parse(requestXml));
            var until = DateTime.UtcNow.AddSeconds(Math.Min(Math.Max(request.TimeToMonitorInSeconds, 0), 2));
            while (true)
            {
                var result = new NotificationResult { Status = NotificationResultStatus.None, Timestamp = DateTime.UtcNow.Ticks };
                lock (_sync)
                {
                    foreach (var item in request.Items)
                    {
                        var changed = _changes.Where(c => c.Item1 == item.EntityDefName && c.Item2 > item.Timestamp).ToList();
                        if (changed.Any())
                        {
                            result.Items.Add(new NotificationResultItem { Identifier = item.Identifier, Timestamp = changed.Max(c => c.Item2) });
                        }
                    }
                }
                if (result.Items.Any() || DateTime.UtcNow >= until)
                {
                    if (result.Items.Any())
                    {
                        result.Status = NotificationResultStatus.Notified;
                    }
                    return Reply.Xml(new NotificationResultLoader().CreateXml(result).ToString());
                }
                Thread.Sleep(100);
            }
        }
    }
}
