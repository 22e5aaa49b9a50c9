/*
 * Talks to the domain resource endpoints for batch file uploads: it starts or restarts a batch
 * session, posts file chunks, and cancels a whole batch or a single file. Each public method gets
 * its address from a private builder. The builder picks the legacy or current route by
 * ServiceSettings.UseLegacyServices, adds the escaped session token and, on the current route, the
 * cluster, and passes the result through DomainResourceServiceFactory.ResolveDomainResourceUrl.
 * The method then posts through a new AsyncHttpClient and hands the outcome to the caller's
 * handler. Start and restart also parse the XML reply into a StartBatchResult.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.net;
using alnevan.galnelio.service.loader;

namespace alnevan.galnelio.service
{
  public class DomainResourceService : ServiceBase, IDomainResourceService
  {
    public DomainResourceService(ServiceSettings serviceSettings)
      : base(serviceSettings) { }
    /// <summary>
    /// Base address picked by UseLegacyServices, matching the route the caller appends; the result
    /// is already passed through the factory's URL rewrite.
    /// </summary>
    private string createServiceUri()
    {
      return DomainResourceServiceFactory.ResolveDomainResourceUrl(
        ServiceSettings.UseLegacyServices
        ? string.Format("{0}/DomainResourceService.svc/", ServiceSettings.Session.CurrentDomainResourceUri)
        : string.Format("{0}/domainresource/", ServiceSettings.Session.CurrentServiceUri));
    }

    /// <summary>
    /// The rewrite is applied only to the base returned by createServiceUri; the route and query
    /// appended here are not passed through it.
    /// </summary>
    private string createSessionStartUri(int fileCount)
    {
      string result = createServiceUri();
      if(ServiceSettings.UseLegacyServices)
      {
        // The legacy form puts the count in the path, e.g. base +
        // "batchupload/sessionstart/3?sessionToken=..." for three files; the current form puts the
        // count and the cluster in the query.
        result += string.Format("batchupload/sessionstart/{0}?sessionToken={1}", fileCount, Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken));
      }
      else
      {
        result += string.Format(
          "StartBatchSession?sessionToken={0}&cluster={1}&fileCount={2}",
          Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken),
          ServiceSettings.Session.CurrentCluster,
          fileCount);
      }
      return result;
    }

    public void StartBatchRequest(StartBatchRequest startBatchRequest, DataResultHandler<StartBatchResult> handler)
    {
      // The long FileCount is narrowed to int for the address and taken as given; it is not
      // compared with Files.Count.
      string url = createSessionStartUri((int)startBatchRequest.FileCount);

      // The body is an XML list: files a and b give "<Files><File>a</File><File>b</File></Files>",
      // and an empty list gives "<Files></Files>".
      var sb = new StringBuilder();
      sb.Append("<Files>");
      foreach(var file in startBatchRequest.Files)
      {
        // File names are concatenated as they are; callers pass them already XML-encoded.
        sb.Append("<File>" + file + "</File>");
      }
      sb.Append("</Files>");

      string content = sb.ToString();

      // The threading mode and timeout come from this service's settings; the third argument is
      // passed as null.
      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);

      httpClient.Post(
       url,
       content,
       (postResult, elapsed, responseSize) =>
       {
         // The DataResult is built from the HTTP outcome first, so the handler still sees
         // transport errors when no body is parsed.
         var result = new DataResult<StartBatchResult>(postResult);
         // Only a post that completed without errors is parsed; otherwise Result keeps the
         // DataResult's default.
         if(postResult.CompletedWithoutErrors)
         {
           try
           {
             // A body that is not well-formed XML leaves Result unset; the handler is still
             // invoked.
             var resultXml = XElement.Parse(postResult.Result);
             var loader = new StartBatchResultLoader();
             result.Result = loader.CreateFromXml(resultXml);
           }
           catch(System.Xml.XmlException)
           {
           }
         }
         // The handler is called once per reply, whether parsing succeeded, was skipped or hit an
         // XmlException; other exceptions from the loader are not caught here.
         handler.Invoke(result);
       });
    }
    private string createUploadFileChunkUri(FileChunkUploadRequest fileChunkUploadRequest)
    {
      string result = string.Empty;
      if(ServiceSettings.UseLegacyServices)
      {
        // This builder takes the base address and token from the request's own Session, not from
        // ServiceSettings.Session. Done is written as lowercase "true" or "false" rather than
        // bool's own "True" or "False".
        result = string.Format("{0}/DomainResourceService.svc/batchupload/fileupload/{1}/{2}?chunk={3}&done={4}&checksum={5}&sessionToken={6}",
          fileChunkUploadRequest.Session.CurrentDomainResourceUri,
          fileChunkUploadRequest.BatchId,
          fileChunkUploadRequest.FileId,
          fileChunkUploadRequest.Chunk,
          fileChunkUploadRequest.Done ? "true" : "false",
          fileChunkUploadRequest.Checksum,
          Uri.EscapeDataString(fileChunkUploadRequest.Session.CurrentSessionToken));
      }
      else
      {
        // The current route carries everything in the query and adds the file name, escaped so
        // that "a b.txt" becomes "a%20b.txt".
        result = string.Format("{0}/domainresource/UploadFileChunk?batchId={1}&fileId={2}&chunk={3}&done={4}&checksum={5}&sessionToken={6}&cluster={7}&filename={8}",
          fileChunkUploadRequest.Session.CurrentServiceUri,
          fileChunkUploadRequest.BatchId,
          fileChunkUploadRequest.FileId,
          fileChunkUploadRequest.Chunk,
          fileChunkUploadRequest.Done ? "true" : "false",
          fileChunkUploadRequest.Checksum,
          Uri.EscapeDataString(fileChunkUploadRequest.Session.CurrentSessionToken),
          fileChunkUploadRequest.Session.CurrentCluster, 
          Uri.EscapeDataString(fileChunkUploadRequest.FileName));
      }
      result = DomainResourceServiceFactory.ResolveDomainResourceUrl(result);
      return result;
    }

    public void UploadFileChunk(FileChunkUploadRequest fileChunkUploadRequest, ResultHandler handler)
    {
      string url = createUploadFileChunkUri(fileChunkUploadRequest);

      // Chunk uploads use ThreadingType.Synchronous instead of the ServiceSettings.Threading value
      // that the other calls use.
      var httpClient = new AsyncHttpClient(
          ThreadingType.Synchronous,
          ServiceSettings.Timeout,
          null);

      httpClient.Post(
       url,
       fileChunkUploadRequest.ChunkData,
       (postResult, elapsed, responseSize) =>
       {
        // For chunks, only success or errors are passed on; the response body is not parsed.
        var result = new Result(postResult);
        handler.Invoke(result);
       });
    }

    /// <summary>
    /// Like the other builders, this address passes through ResolveDomainResourceUrl.
    /// </summary>
    private string createRestartBatchRequestUri(RestartBatchRequest restartBatchRequest)
    {
      string result = string.Empty;
      if(ServiceSettings.UseLegacyServices)
      {
        result = string.Format("{0}/DomainResourceService.svc/batchupload/sessionrestart/{1}/{2}?sessionToken={3}",
                    ServiceSettings.Session.CurrentDomainResourceUri,
                    restartBatchRequest.BatchId,
                    restartBatchRequest.FileCount,
                    Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken));
      }
      else
      {
        result = string.Format("{0}/domainresource/RestartBatchSession?batchId={1}&fileCount={2}&sessionToken={3}&cluster={4}",
                    ServiceSettings.Session.CurrentServiceUri,
                    restartBatchRequest.BatchId,
                    restartBatchRequest.FileCount,
                    Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken),
                    ServiceSettings.Session.CurrentCluster);
      }

      result = DomainResourceServiceFactory.ResolveDomainResourceUrl(result);
      return result;
    }
    public void RestartBatchRequest(RestartBatchRequest restartBatchRequest, DataResultHandler<StartBatchResult> handler)
    {
      string url = createRestartBatchRequestUri(restartBatchRequest);

      // Builds the same <Files> body as StartBatchRequest, with names inserted as they are.
      var sb = new StringBuilder();
      sb.Append("<Files>");
      foreach(var file in restartBatchRequest.Files)
      {
        sb.Append("<File>" + file + "</File>");
      }
      sb.Append("</Files>");

      string content = sb.ToString();

      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);

      httpClient.Post(
       url,
       content,
       (postResult, elapsed, responseSize) =>
       {
         // Reply handling mirrors StartBatchRequest: the restart reply goes through the same
         // loader into a StartBatchResult, and the handler runs even if the XML does not parse.
         var result = new DataResult<StartBatchResult>(postResult);
         if(postResult.CompletedWithoutErrors)
         {
           try
           {
             var resultXml = XElement.Parse(postResult.Result);
             var loader = new StartBatchResultLoader();
             result.Result = loader.CreateFromXml(resultXml);
           }
           catch(System.Xml.XmlException)
           {
           }
         }
         handler.Invoke(result);
       });
    }

    /// <summary>
    /// The address is passed through the URL rewrite.
    /// </summary>
    private string createCancelBatchUri(string batchId)
    {
      string result = string.Empty;
      if(ServiceSettings.UseLegacyServices)
      {
        result = string.Format("{0}/DomainResourceService.svc/batchupload/cancel/{1}?sessionToken={2}",
                    ServiceSettings.Session.CurrentDomainResourceUri,
                    batchId,
                    Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken));
      }
      else
      {
        result = string.Format("{0}/domainresource/CancelBatchUpload?batchId={1}&sessionToken={2}&cluster={3}",
          ServiceSettings.Session.CurrentServiceUri,
          batchId,
          Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken),
          ServiceSettings.Session.CurrentCluster);
      }

      result = DomainResourceServiceFactory.ResolveDomainResourceUrl(result);
      return result;
    }
    public void CancelBatch(string batchId, ResultHandler resultHandler)
    {
      string url = createCancelBatchUri(batchId);

      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);

      // Cancel calls post an empty body, since every parameter is in the address; the raw post
      // result goes to the handler unchanged.
      httpClient.Post(
          url,
          string.Empty,
          (result, elapsed, responseSize) =>
          {
            resultHandler.Invoke(result);
          });
    }
    /// <summary>
    /// Names the file after the batch, so only that file's upload is cancelled.
    /// </summary>
    private string createCancelFileUploadUri(string batchId, string fileId)
    {
      string result = string.Empty;
      if(ServiceSettings.UseLegacyServices)
      {
        // The legacy path differs from the batch cancel only by the extra file segment, e.g.
        // cancel/B1/F7 instead of cancel/B1.
        result = string.Format("{0}/DomainResourceService.svc/batchupload/cancel/{1}/{2}?sessionToken={3}",
                    ServiceSettings.Session.CurrentDomainResourceUri,
                    batchId,
                    fileId,
                    Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken));
      }
      else
      {
        result = string.Format("{0}/domainresource/CancelFileUpload?batchId={1}&fileId={2}&sessionToken={3}&cluster={4}",
          ServiceSettings.Session.CurrentServiceUri,
          batchId,
          fileId,
          Uri.EscapeDataString(ServiceSettings.Session.CurrentSessionToken),
          ServiceSettings.Session.CurrentCluster);
      }

      result = DomainResourceServiceFactory.ResolveDomainResourceUrl(result);
      return result;

    }
    public void CancelFileUpload(string batchId, string fileId, ResultHandler resultHandler)
    {
      string url = createCancelFileUploadUri(batchId, fileId);
      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);

      httpClient.Post(
          url,
          string.Empty,
          (result, elapsed, responseSize) =>
          {
            resultHandler.Invoke(result);
          });
    }
  }
}
