/*
 * Searches a directory tree for files matching a pattern, using a BackgroundWorker. Find starts
 * the worker, which walks SearchPath recursively and raises FileFound for each match. When the
 * walk ends, Finished is raised through RunWorkerCompleted. Filter and SearchPath must be set
 * before Find is called.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Cynobex
{
	public class FileFinder : UserControl
	{
		public delegate void FileFoundEventHandler(string FileName);
		public delegate void FinishedEventHandler();
		public delegate void StartedEventHandler();
		
		private FileFoundEventHandler FileFoundEvent;
		private FinishedEventHandler FinishedEvent;
		private StartedEventHandler StartedEvent;
		
		public event FileFoundEventHandler FileFound
		{
			add { FileFoundEvent += value; }
			remove { FileFoundEvent -= value; }
		}
		
		public event FinishedEventHandler Finished
		{
			add { FinishedEvent += value; }
			remove { FinishedEvent -= value; }
		}
		
		public event StartedEventHandler Started
		{
			add { StartedEvent += value; }
			remove { StartedEvent -= value; }
		}
		
		public bool Busy
		{
			get { return worker.IsBusy; }
		}
		
		/// <summary>
		/// The search pattern handed to Directory.GetFiles, such as "*.php". If it is left null,
		/// GetFiles throws, the catch swallows the exception and no file is reported.
		/// </summary>
		public string Filter;
		public bool LowPriority;
		public string SearchPath;
		
		private void FileFoundHandler(string file)
		{
			if (FileFoundEvent != null)
			{
				// Raised on the worker thread, so handlers that touch controls must marshal to the
				// UI thread.
				FileFoundEvent(file);
			}
		}
		BackgroundWorker worker;
		public FileFinder()
		{
			Filter = null;
			SearchPath = null;
			
			worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			
			worker.DoWork += (object sender, DoWorkEventArgs e) => {
				// This lowers the priority of a thread-pool thread, and the change is reset when
				// the work ends.
				ThreadPriority priority = Thread.CurrentThread.Priority;
				if (LowPriority) Thread.CurrentThread.Priority = ThreadPriority.Lowest;
				_Find();
				Thread.CurrentThread.Priority = priority;
			};
			
			worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
				_Finished();
			};
		}
		
		private void _Finished()
		{
			if (FinishedEvent != null)
			{
				FinishedEvent();
			}
		}
		
		public void Find()
		{
			// RunWorkerAsync throws if a search is still running, so check Busy first.
			worker.RunWorkerAsync();
		}
		
		private void _Find()
		{
			_Find(SearchPath);
		}
		
		/// <summary>
		/// The walk is depth-first: subdirectories are searched before the directory's own files
		/// are reported. A directory that cannot be listed is skipped along with its files, and the
		/// walk continues in its siblings.
		/// </summary>
		private void _Find(string dir)
		{
			// Some directories will throw exceptions because we don't have access
			// ignore any exceptions.
			try {
				string[] dirs = Directory.GetDirectories(dir);
				foreach (string d in dirs)
				{
					_Find(d);
				}
				
				string[] files = Directory.GetFiles(dir, Filter);
				foreach (string f in files)
				{
					FileFoundHandler(f);
				}
			} catch (Exception) {
			}
		}
	}
}
