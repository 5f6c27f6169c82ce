/*
 * The CHANGEPWD command opens Frmchangepassword from Login, using bounds from WindowsBound, once
 * the feature is accepted.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the built-in change password window.
    /// </summary>
    internal class FileChangePwd : Command
    {
        public override string ID
        {
            get { return "CHANGEPWD"; }
        }

        public override void Action(object obj)
        {
            // The caller's object is passed on only if it is an IEventSource; otherwise null is
            // passed.
            if (FeatureMaster.Accepted("CHANGEPWD"))
                WorkSpace.Manager.Create("Login", "Frmchangepassword", obj as IEventSource, WindowsBound.Get("Frmchangepassword"));
        }
    }
}
