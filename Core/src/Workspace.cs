/*
 * A static registry of open WSForms, ordered with the most recently activated form first. Forms
 * enter through Add when activated and leave through Remove when closed; both work under a lock.
 * Accepted lets a caller reuse an open form of a given type that accepts the arguments, restoring
 * and activating it. The virtual Create, Load and Save members do nothing here and are meant for a
 * manager subclass registered through SetWorkSpaceManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
	public class WorkSpace
	{
		protected static readonly List<WSForm> wsforms = new List<WSForm>();

		protected static int nforms;
		protected static WorkSpace manager = null;
		protected static string wsName = "";
		public static bool isdidukn = true;
		private static readonly object Locker = new object();

		public static WSForm ActiveForm { get; set; }

		public static void SetWorkSpaceManager(WorkSpace mgr)
		{
			manager = mgr;
			nforms = 0;
		}

		public static WorkSpace Manager
		{
			get { return manager; }
		}

		/// <summary>
		/// Compares type names exactly, case included, and returns the first match in list order,
		/// which is the most recently activated form; a minimized match is restored to Normal
		/// first.
		/// </summary>
		public static bool Accepted(string typeName, object args)
		{
			for (int i = 0; i < wsforms.Count; i++)
			{
				if (((WSForm)wsforms[i]).GetType().Name.Equals(typeName) && ((WSForm)wsforms[i]).Accept(args))
				{
					if (((Form)wsforms[i]).WindowState == FormWindowState.Minimized)
						((Form)wsforms[i]).WindowState = FormWindowState.Normal;
					((Form)wsforms[i]).Activate();
					ActiveForm = ((WSForm)wsforms[i]);
					return true;
				}
			}
			return false;
		}

		public static bool Accepted(string typeName, IEventSource eventSrc)
		{
			for (int i = 0; i < wsforms.Count; i++)
			{
				if (((WSForm)wsforms[i]).GetType().Name.Equals(typeName) && ((WSForm)wsforms[i]).Accept(eventSrc))
				{
					if (((Form)wsforms[i]).WindowState == FormWindowState.Minimized)
						((Form)wsforms[i]).WindowState = FormWindowState.Normal;
					((Form)wsforms[i]).Activate();
					ActiveForm = ((WSForm)wsforms[i]);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Moving an existing entry to index 0 keeps the list free of duplicates and ordered by
		/// recent activation.
		/// </summary>
		public static void Add(WSForm form)
		{
			lock (Locker)
			{
				var index = wsforms.IndexOf(form);

				if (index >= 0)
				{
					wsforms.RemoveAt(index);
					wsforms.Insert(0, form);
				}
				else
				{
					wsforms.Insert(0, form);
				}
				nforms = wsforms.Count;
			}
		}

		/// <summary>
		/// After removal, the first listed form that is not a parent form is activated. If none is
		/// left, or the form was not listed, the main window is brought to the front instead.
		/// </summary>
		public static void Remove(WSForm form)
		{
			lock (Locker)
			{
				int i = wsforms.IndexOf((WSForm)form);

				if (i >= 0)
				{
					wsforms.RemoveAt(i);
					nforms = wsforms.Count;
					WSForm activeform = wsforms.FirstOrDefault(f => f.IsParentForm != true);
					if (activeform != null)
					{
						activeform.Activate();
						activeform.BringToFront();
						return;
					}
				}
			}
			WindowActivate.BringMainWindowToFront();
		}

		/// <summary>
		/// Loops over nforms entries and disposes each one. FeatureMaster is reset on each pass,
		/// and an exception from one entry is ignored so the loop goes on. The list and the count
		/// are cleared afterwards.
		/// </summary>
		public static void RemoveAll()
		{
			for (int i = 0; i < nforms; i++)
			{
				try
				{
					wsforms[i].Dispose();
					FeatureMaster.TsScripsData.Clear();
					FeatureMaster.TSales = 0;
					FeatureMaster.TSFilter = 0;
					FeatureMaster.TSSummary = 0;
					FeatureMaster.SymbolMovement = 0;
				}
				catch (Exception)
				{
				}
			}
			nforms = 0;
			wsforms.Clear();
		}

		/// <summary>
		/// Returns null rather than an empty list, so callers check for null before using it.
		/// </summary>
		public static List<WSForm> Wsforms()
		{
			return wsforms.Count > 0 ? wsforms : null;
		}
		/// <summary>
		/// Unlike Accepted, this comparison ignores case.
		/// </summary>
		public static bool IsWsforms(string name)
		{
			foreach (WSForm f in wsforms)
			{
				if(f.GetType().Name.ToUpper()==name.ToUpper())
				{
					return true;
				}
			}
			return false;
		}
		public virtual void Create(string typeName, IEventSource eventSrc) { }

		public virtual void Create(string typeName, object args, Rectangle bounds) { }

		public virtual void Create(string assemblyName, string typeName, IEventSource eventSrc, Rectangle bounds) { }

		public virtual void Create(string assemblyName, string typeName, object tag, Rectangle bounds) { }

		public virtual void Create(string assemblyName, string typeName, object tag, Size size) { }

		public virtual void Load(string sectionString) { }

		public virtual string Save()
		{
			return "";
		}
	}
}
