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
		private CancellationTokenSource cancel = new CancellationTokenSource();
		private readonly List<Job> paused = new List<Job>();
		private bool isPaused;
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

		public bool IsDownloading { get { return waiting.Count > 0 || running.Count > 0 || paused.Count > 0; } }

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

		/// <summary>
		/// A file at a whole url, asked of no host.
		/// </summary>
		public void Download(string filename, string url)
		{
			Download(new FileMeta(filename, url), new[] { string.Empty });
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
				// A file that came in just as it was paused counts as done.
				if (!running.Remove(job))
					paused.Remove(job);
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

		/// <summary>
		/// Stops the files under way (they start again on Resume, from the bytes already saved when
		/// pausing is supported) and starts no new ones.
		/// </summary>
		public void Pause()
		{
			if (isPaused)
				return;
			isPaused = true;
			cancel.Cancel();
			cancel = new CancellationTokenSource();
			paused.AddRange(running);
			running.Clear();
		}

		public void Resume()
		{
			if (!isPaused)
				return;
			isPaused = false;
			var rest = waiting.ToArray();
			waiting.Clear();
			foreach (var job in paused)
				waiting.Enqueue(job);
			foreach (var job in rest)
				waiting.Enqueue(job);
			paused.Clear();
			StartWaiting();
		}

		public void Close()
		{
			cancel.Cancel();
			waiting.Clear();
			running.Clear();
			paused.Clear();
		}

		private void StartWaiting()
		{
			while (!recordingBunch && !isPaused && running.Count < maxConcurrent && waiting.Count > 0)
			{
				Job job = waiting.Dequeue();
				running.Add(job);
				Task.Run(() => Fetch(job));
			}
		}

		private async Task Fetch(Job job)
		{
			string path = string.IsNullOrEmpty(job.file.filename) ? null : job.file.filename.ToExternalPath();
			CancellationToken token = cancel.Token;
			foreach (string host in job.hosts)
			{
				for (int i = 0; i < retryTimes; ++i)
				{
					try
					{
						job.content = await Get(host + job.file.url, path, token);
						job.error = null;
						done.Enqueue(job);
						return;
					}
					catch (Exception e)
					{
						job.error = e.Message;
						if (token.IsCancellationRequested)
							return;
					}
				}
			}
			if (job.error == null)
				job.error = "no host to download " + job.file.url;
			done.Enqueue(job);
		}

		private async Task<byte[]> Get(string url, string path, CancellationToken token)
		{
			long have = IsPauseSupport && path != null && File.Exists(path) ? new FileInfo(path).Length : 0;
			var request = new HttpRequestMessage(HttpMethod.Get, url);
			if (have > 0)
				request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(have, null);
			using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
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
					while ((n = await s.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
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
