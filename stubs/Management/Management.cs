// Stand-in for the members of System.Management (WMI) that DAutoUpgrade and DPfUserInfo call; Mono does
// not implement WMI. Compiled as source into those projects. It answers from this machine:
// Win32_LogicalDisk from DriveInfo, Win32_Processor from the processor's frequency files.
using System;
using System.Collections;
using System.IO;

namespace System.Management
{
	public class ManagementPath
	{
		public ManagementPath(string path) { Path = path; }
		public string Path { get; }
	}

	public class PropertyData
	{
		internal PropertyData(object value) { Value = value; }
		public object Value { get; }
	}

	public class PropertyDataCollection
	{
		private readonly Hashtable mValues;
		internal PropertyDataCollection(Hashtable values) { mValues = values; }
		public PropertyData this[string name] => new PropertyData(mValues[name.ToLowerInvariant()]);
	}

	public class ManagementObject
	{
		private ManagementPath mPath;
		private Hashtable mValues = new Hashtable();

		public ManagementObject() { }
		public ManagementObject(string path) { Path = new ManagementPath(path); }
		internal ManagementObject(Hashtable values) { mValues = values; }

		public ManagementPath Path
		{
			get { return mPath; }
			set { mPath = value; mValues = Read(value.Path); }
		}

		public PropertyDataCollection Properties => new PropertyDataCollection(mValues);
		public object this[string name] => mValues[name.ToLowerInvariant()];

		// "Win32_LogicalDisk='C:'" or "Win32_LogicalDisk=\"C:\"": the key names the drive.
		private static Hashtable Read(string path)
		{
			int eq = path.IndexOf('=');
			string cls = eq < 0 ? path : path.Substring(0, eq);
			if (!cls.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
				throw new ManagementException("Not found: " + path);
			string key = path.Substring(eq + 1).Trim('\'', '"');
			DriveInfo drive = new DriveInfo(key.Length == 0 ? "/" : key);
			Hashtable values = new Hashtable();
			values["drivetype"] = (uint)DriveTypeCode(drive);
			if (drive.IsReady)
			{
				values["freespace"] = (ulong)drive.AvailableFreeSpace;
				values["size"] = (ulong)drive.TotalSize;
			}
			return values;
		}

		// Win32_LogicalDisk.DriveType numbering.
		private static int DriveTypeCode(DriveInfo drive)
		{
			switch (drive.DriveType)
			{
				case DriveType.NoRootDirectory: return 1;
				case DriveType.Removable: return 2;
				case DriveType.Fixed: return 3;
				case DriveType.Network: return 4;
				case DriveType.CDRom: return 5;
				case DriveType.Ram: return 6;
				default: return 0;
			}
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly ArrayList mItems;
		internal ManagementObjectCollection(ArrayList items) { mItems = items; }
		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
	}

	public class ManagementClass
	{
		private readonly string mName;
		public ManagementClass(string name) { mName = name; }

		public ManagementObjectCollection GetInstances()
		{
			if (!mName.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
				throw new ManagementException("Not found: " + mName);
			ArrayList items = new ArrayList();
			Hashtable values = new Hashtable();
			values["maxclockspeed"] = (uint)MaxClockSpeedMHz();
			items.Add(new ManagementObject(values));
			return new ManagementObjectCollection(items);
		}

		// The highest frequency the kernel reports for the first processor, in MHz.
		private static long MaxClockSpeedMHz()
		{
			const string freq = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";
			if (File.Exists(freq))
				return long.Parse(File.ReadAllText(freq).Trim()) / 1000;
			foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
				if (line.StartsWith("cpu MHz"))
					return (long)double.Parse(line.Substring(line.IndexOf(':') + 1).Trim(), System.Globalization.CultureInfo.InvariantCulture);
			return 0;
		}
	}

	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message) { }
	}
}
