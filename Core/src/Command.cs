/*
 * Base for commands that register Action under their ID when Init runs.
 */
using System;

namespace Core
{
	public abstract class Command
	{
		public abstract string ID
		{
			get;
		} // ID
		public abstract void Action(object obj);

		public void Init()
		{
			EventManager.Add(ID, Action);
		} // Init
	}
}
