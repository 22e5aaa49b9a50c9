/*
 * Contract for batched, chunked file upload: start or restart a batch, upload chunks, or cancel a
 * file or a whole batch. Every method returns void and reports through its handler.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service {

	public interface IDomainResourceService {
		void UploadFileChunk(FileChunkUploadRequest fileChunkUploadRequest, ResultHandler handler);
		void StartBatchRequest(StartBatchRequest startBatchRequest, DataResultHandler<StartBatchResult> handler);
		void RestartBatchRequest(RestartBatchRequest restartBatchRequest, DataResultHandler<StartBatchResult> handler);
		void CancelBatch(string batchId, ResultHandler resultHandler);
		void CancelFileUpload(string batchId, string fileId, ResultHandler resultHandler);
	}
}
