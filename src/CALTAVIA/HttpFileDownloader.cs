using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CALTAVIA
{
	/// <summary>
	/// Fetches files over HTTP, a few at a time: each file is asked of the hosts in turn (host +
	/// url), each host up to retryTimes times. A file with a name is written to its external path
	/// (a paused one goes on from the bytes already there); the callbacks run on the main thread,
	/// in Tick.
	/// </summary>
	public class HttpFileDownloader
	{
		private class Job
		{
			public FileMeta file;
			public string[] hosts;
			public byte[] content;
			public string error;
		}

		private static readonly HttpClient client = new HttpClient();

		private readonly Action<FileMeta, byte[]> onSuccess;
		private readonly Action<FileMeta, string> onFail;
		private readonly int maxConcurrent;
		private readonly int retryTimes;
		private readonly Queue<Job> waiting = new Queue<Job>();
		private readonly List<Job> running = new List<Job>();
		private readonly ConcurrentQueue<Job> done = new ConcurrentQueue<Job>();
		private readonly CancellationTokenSource cancel = new CancellationTokenSource();
		private int total;
		private int finished;
		private bool recordingBunch;
		private long receivedBytes;
		private long speedBytes;
		private float speedTime;
		private long bytesPerSecond;

		public bool IsPauseSupport { get; private set; }

		public HttpFileDownloader(Action<FileMeta, byte[]> onSuccess, Action<FileMeta, string> onFail, bool pauseSupport = false, int maxConcurrent = 1, int retryTimes = 1)
		{
			this.onSuccess = onSuccess;
			this.onFail = onFail;
			IsPauseSupport = pauseSupport;
			this.maxConcurrent = Math.Max(1, maxConcurrent);
			this.retryTimes = Math.Max(1, retryTimes);
		}

		public bool IsDownloading { get { return waiting.Count > 0 || running.Count > 0; } }

		/// <summary>
		/// Files done of the files asked for since the last idle moment (or the bunch), 0 to 1.
		/// </summary>
		public float Progress { get { return total == 0 ? 1f : (float)finished / total; } }

		public string DownloadSpeed { get { return StringUtil.BytesFormatString(bytesPerSecond) + "/s"; } }

		/// <summary>
		/// Files added between Begin and End start together, at End.
		/// </summary>
		public void BeginRecordBunchDownload()
		{
			recordingBunch = true;
		}

		public void EndRecordBunchDownload()
		{
			recordingBunch = false;
			StartWaiting();
		}

		public void Download(string filename, string url, string[] hosts)
		{
			Download(new FileMeta(filename, url), hosts);
		}

		public void Download(FileMeta file, string[] hosts)
		{
			if (!IsDownloading)
			{
				total = 0;
				finished = 0;
			}
			++total;
			waiting.Enqueue(new Job { file = file, hosts = hosts });
			if (!recordingBunch)
				StartWaiting();
		}

		public void Tick(float deltaTime)
		{
			Job job;
			while (done.TryDequeue(out job))
			{
				running.Remove(job);
				++finished;
				if (job.error == null)
				{
					if (onSuccess != null)
						onSuccess(job.file, job.content);
				}
				else if (onFail != null)
					onFail(job.file, job.error);
			}
			speedTime += deltaTime;
			if (speedTime >= 1f)
			{
				long received = Interlocked.Read(ref receivedBytes);
				bytesPerSecond = (long)((received - speedBytes) / speedTime);
				speedBytes = received;
				speedTime = 0;
			}
			StartWaiting();
		}

		public void Close()
		{
			cancel.Cancel();
			waiting.Clear();
			running.Clear();
		}

		private void StartWaiting()
		{
			while (!recordingBunch && running.Count < maxConcurrent && waiting.Count > 0)
			{
				Job job = waiting.Dequeue();
				running.Add(job);
				Task.Run(() => Fetch(job));
			}
		}

		private async Task Fetch(Job job)
		{
			string path = string.IsNullOrEmpty(job.file.filename) ? null : job.file.filename.ToExternalPath();
			foreach (string host in job.hosts)
			{
				for (int i = 0; i < retryTimes; ++i)
				{
					try
					{
						job.content = await Get(host + job.file.url, path);
						job.error = null;
						done.Enqueue(job);
						return;
					}
					catch (Exception e)
					{
						job.error = e.Message;
						if (cancel.IsCancellationRequested)
							return;
					}
				}
			}
			if (job.error == null)
				job.error = "no host to download " + job.file.url;
			done.Enqueue(job);
		}

		private async Task<byte[]> Get(string url, string path)
		{
			long have = IsPauseSupport && path != null && File.Exists(path) ? new FileInfo(path).Length : 0;
			var request = new HttpRequestMessage(HttpMethod.Get, url);
			if (have > 0)
				request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(have, null);
			using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
			{
				response.EnsureSuccessStatusCode();
				if (response.StatusCode != System.Net.HttpStatusCode.PartialContent)
					have = 0;
				var ms = new MemoryStream();
				if (have > 0)
				{
					byte[] old = File.ReadAllBytes(path);
					ms.Write(old, 0, old.Length);
				}
				using (Stream s = await response.Content.ReadAsStreamAsync())
				{
					byte[] buffer = new byte[16384];
					int n;
					while ((n = await s.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
					{
						ms.Write(buffer, 0, n);
						Interlocked.Add(ref receivedBytes, n);
					}
				}
				byte[] content = ms.ToArray();
				if (path != null)
				{
					FileUtils.CreateParentDirectoryIfNeed(path);
					File.WriteAllBytes(path, content);
				}
				return content;
			}
		}
	}
}
