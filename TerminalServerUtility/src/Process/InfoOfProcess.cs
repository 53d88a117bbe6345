/*
 * Holds a snapshot of one process's ID, executable path, memory figures, thread count and handle
 * count. The values are set once by the constructor and exposed through read-only getters.
 */
namespace TerminalServerUtility.Process
{
    public class InfoOfProcess
    {
		private int processID;
		private int workingSetSize;
		private int peakWorkingSetSize;
		private int pageFileUsage;
		/// <summary>
		/// Backs PeakPageFileSystem and receives the PeakPageFile constructor argument.
		/// </summary>
		private int peakPageFileSystem;
		private int virtualSize;
		private int threadCount;
		private int handleCount;
		private string executablePath;

		public int ProcessID
		{
			get { return processID; }
		}
		public int PeakWorkingSetSize
		{
			get { return peakWorkingSetSize; }
		}
		public int HandleCount
		{
			get { return handleCount; }
		}
		public int PageFileUsage
		{
			get { return pageFileUsage; }
		}
		public int ThreadCount
		{
			get { return threadCount; }
		}
		public int PeakPageFileSystem
		{
			get { return peakPageFileSystem; }
		}
		public int WorkingSetSize
		{
			get { return workingSetSize; }
		}
		public int VirtualSize
		{
			get { return virtualSize; }
		}
		public string ExecutablePath
		{
	   		get { return executablePath; }
		}

		/// <summary>
		/// Arguments map onto fields by position. Memory values must come in the order working set,
		/// peak working set, page file, peak page file, virtual size, since swapped ints still
		/// compile.
		/// </summary>
		public InfoOfProcess(int pID, string execPath, int WorkingSet, int PeakWorkingSet, int PageFile, int PeakPageFile, int VSize, int ThreadCount, int HandleCount)
		{
            processID = pID;
            executablePath = execPath;
            workingSetSize = WorkingSet;
            peakWorkingSetSize = PeakWorkingSet;
            pageFileUsage = PageFile;
            peakPageFileSystem = PeakPageFile;
            virtualSize = VSize;
            threadCount = ThreadCount;
            handleCount = HandleCount;
		}
    }
}
