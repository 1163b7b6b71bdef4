// Stand-in for System.ServiceProcess (the Windows service control manager) as the installers use it.
// Windows keeps each service under HKLM\SYSTEM\CurrentControlSet\Services\<name> (DisplayName,
// DependOnService); so does this stand-in, in Mono's registry, where a key with a DisplayName is a service.
// No service process runs here: a service's state is the key's "CurrentState" value (a
// ServiceControllerStatus; none is Stopped), which Start and Stop change.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		StartPending = 2,
		StopPending = 3,
		Running = 4,
		ContinuePending = 5,
		PausePending = 6,
		Paused = 7
	}

	public class TimeoutException : SystemException
	{
		public TimeoutException(string message) : base(message)
		{
		}
	}

	public class ServiceController
	{
		private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";
		private readonly string name;

		public ServiceController(string name)
		{
			using (RegistryKey key = Open(name, false))
				if (key == null || key.GetValue("DisplayName") == null)
					throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", name));
			this.name = name;
		}

		public string ServiceName { get { return name; } }

		public string DisplayName
		{
			get
			{
				using (RegistryKey key = Open(name, false))
					return (string)key.GetValue("DisplayName");
			}
		}

		public ServiceControllerStatus Status
		{
			get
			{
				using (RegistryKey key = Open(name, false))
					return (ServiceControllerStatus)Convert.ToInt32(key.GetValue("CurrentState", (int)ServiceControllerStatus.Stopped));
			}
		}

		public ServiceController[] ServicesDependedOn
		{
			get
			{
				List<ServiceController> list = new List<ServiceController>();
				using (RegistryKey key = Open(name, false))
					foreach (string depended in (string[])key.GetValue("DependOnService", new string[0]))
						list.Add(new ServiceController(depended));
				return list.ToArray();
			}
		}

		public ServiceController[] DependentServices
		{
			get
			{
				List<ServiceController> list = new List<ServiceController>();
				foreach (ServiceController service in GetServices())
					foreach (ServiceController depended in service.ServicesDependedOn)
						if (string.Compare(depended.ServiceName, name, true) == 0)
							list.Add(service);
				return list.ToArray();
			}
		}

		public static ServiceController[] GetServices()
		{
			List<ServiceController> list = new List<ServiceController>();
			using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKey))
				if (services != null)
					foreach (string name in services.GetSubKeyNames())
						using (RegistryKey key = services.OpenSubKey(name))
							if (key.GetValue("DisplayName") != null)
								list.Add(new ServiceController(name));
			return list.ToArray();
		}

		private static RegistryKey Open(string name, bool writable)
		{
			return Registry.LocalMachine.OpenSubKey(ServicesKey + "\\" + name, writable);
		}

		private void SetState(ServiceControllerStatus status)
		{
			using (RegistryKey key = Open(name, true))
				key.SetValue("CurrentState", (int)status, RegistryValueKind.DWord);
		}

		// As the service control manager does, a service starts once the services it depends on run.
		public void Start()
		{
			if (Status == ServiceControllerStatus.Running)
				throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", name));
			foreach (ServiceController depended in ServicesDependedOn)
				if (depended.Status != ServiceControllerStatus.Running)
					depended.Start();
			SetState(ServiceControllerStatus.Running);
		}

		// As ServiceController.Stop does, the running dependent services are stopped first.
		public void Stop()
		{
			foreach (ServiceController dependent in DependentServices)
				if (dependent.Status != ServiceControllerStatus.Stopped)
					dependent.Stop();
			if (Status == ServiceControllerStatus.Stopped)
				throw new InvalidOperationException(string.Format("Cannot stop {0} service on computer '.'.", name));
			SetState(ServiceControllerStatus.Stopped);
		}

		public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
		{
			DateTime end = DateTime.UtcNow + timeout;
			while (Status != desiredStatus)
			{
				if (DateTime.UtcNow >= end)
					throw new TimeoutException("Time out has expired and the operation has not been completed.");
				Thread.Sleep(250);
			}
		}
	}
}
