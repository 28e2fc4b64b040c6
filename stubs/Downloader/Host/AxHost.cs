// Stand-in for the hosting that System.Windows.Forms.AxHost does for AxCommunicator; compiled as source into
// AxGXDLLib, where this AxGXDLLib.AxHost is the AxHost that AxCommunicator's code names. Mono has no COM:
// its AxHost throws NotSupportedException when the handle is made, and its ConnectionPointCookie throws in
// its constructor and again in its finalizer. This one does what AxHost does when the control's handle is
// made: it creates the control object by its CLSID (a class whose [Guid] is that CLSID, in a loaded assembly
// or in a .dll beside this one, as COM would find a registered server), calls AttachInterfaces and CreateSink,
// and ConnectionPointCookie connects the sink through the object's connection points.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace AxGXDLLib
{
	public abstract class AxHost : Control
	{
		private Guid clsid;
		private object instance;

		protected AxHost(string clsid)
		{
			this.clsid = new Guid(clsid);
		}

		/// <summary>
		/// The control object; null until the handle has been made.
		/// </summary>
		public object GetOcx()
		{
			return instance;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		/// <summary>
		/// Creates the object of the class registered under clsid; throws COMException "class not
		/// registered" (REGDB_E_CLASSNOTREG) when none is found.
		/// </summary>
		protected virtual object CreateInstanceCore(Guid clsid)
		{
			Type type = FindClass(AppDomain.CurrentDomain.GetAssemblies(), clsid);
			if (type == null)
			{
				string dir = Path.GetDirectoryName(typeof(AxHost).Assembly.Location);
				foreach (string file in Directory.GetFiles(dir, "*.dll"))
				{
					Assembly asm;
					try
					{
						asm = Assembly.LoadFrom(file);
					}
					catch (BadImageFormatException)
					{
						continue;
					}
					type = FindClass(new Assembly[] { asm }, clsid);
					if (type != null)
					{
						break;
					}
				}
			}
			if (type == null)
			{
				throw new COMException("Class not registered: {" + clsid + "}", unchecked((int) 0x80040154));
			}
			return Activator.CreateInstance(type);
		}

		private static Type FindClass(Assembly[] assemblies, Guid clsid)
		{
			foreach (Assembly asm in assemblies)
			{
				Type[] types;
				try
				{
					types = asm.GetExportedTypes();
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Type type in types)
				{
					if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == clsid)
					{
						return type;
					}
				}
			}
			return null;
		}

		protected override void CreateHandle()
		{
			if (instance == null)
			{
				instance = CreateInstanceCore(clsid);
				AttachInterfaces();
				CreateSink();
			}
			base.CreateHandle();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && instance != null)
			{
				DetachSink();
				IDisposable disposable = instance as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				instance = null;
			}
			base.Dispose(disposing);
		}

		[AttributeUsage(AttributeTargets.Class, Inherited = false)]
		public sealed class ClsidAttribute : Attribute
		{
			private string val;

			public ClsidAttribute(string clsid)
			{
				val = clsid;
			}

			public string Value
			{
				get { return val; }
			}
		}

		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		/// <summary>
		/// Thrown when a member of the control is used before the control object exists.
		/// </summary>
		public class InvalidActiveXStateException : Exception
		{
			public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
				: base(kind + ": " + name + " is not available before the control is created.")
			{
			}
		}

		/// <summary>
		/// Connects a sink to the connection point of eventInterface on source, until Disconnect.
		/// </summary>
		public class ConnectionPointCookie
		{
			private IConnectionPoint connectionPoint;
			private int cookie;

			public ConnectionPointCookie(object source, object sink, Type eventInterface)
			{
				IConnectionPointContainer container = source as IConnectionPointContainer;
				if (container == null)
				{
					throw new InvalidCastException("The object does not implement IConnectionPointContainer.");
				}
				Guid iid = eventInterface.GUID;
				container.FindConnectionPoint(ref iid, out connectionPoint);
				if (connectionPoint == null)
				{
					throw new ArgumentException("The object has no connection point for " + eventInterface.FullName + ".");
				}
				if (!eventInterface.IsInstanceOfType(sink))
				{
					throw new InvalidCastException("The sink does not implement " + eventInterface.FullName + ".");
				}
				connectionPoint.Advise(sink, out cookie);
			}

			public void Disconnect()
			{
				if (connectionPoint != null && cookie != 0)
				{
					connectionPoint.Unadvise(cookie);
					cookie = 0;
					connectionPoint = null;
				}
			}
		}
	}
}
