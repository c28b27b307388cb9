// Stand-in for Add-in Express (AddinExpress.MSO), a paid framework no registry serves: the
// module base class, the ribbon controls and the application-event components that the add-in
// uses. The host connects a module to a stand-in Office application; the event components then
// raise the module's handlers from that application's events.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using OfficeStub;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXOfficeHostApp { ohaExcel = 1, ohaWord = 2, ohaPowerPoint = 4 }

    [Flags]
    public enum ADXRibbons { msrExcelWorkbook = 1, msrWordDocument = 2, msrPowerPointPresentation = 4 }

    public enum ADXRibbonXControlSize { Regular, Large }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXHostBeforeSave_EventHandler(object sender, ADXHostBeforeSaveEventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public class ADXHostBeforeActionEventArgs : EventArgs
    {
        public ADXHostBeforeActionEventArgs(object hostObject)
        {
            HostObject = hostObject;
        }

        public object HostObject { get; private set; }
        public bool Cancel { get; set; }
    }

    public class ADXHostBeforeSaveEventArgs : ADXHostBeforeActionEventArgs
    {
        public ADXHostBeforeSaveEventArgs(object hostObject) : base(hostObject) { }
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXAddinModule : Component
    {
        public object HostApplication { get; private set; }
        public string HostName { get; private set; }
        public string AddinName { get; set; }
        public string Description { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls() { }

        /// <summary>What the host does when it loads the add-in: hand it the application, start it.</summary>
        public void ConnectToHost(object hostApplication, string hostName)
        {
            HostApplication = hostApplication;
            HostName = hostName;
            foreach (ADXAppEvents events in Components<ADXAppEvents>())
                events.Attach(hostApplication as HostApplication);
            if (AddinStartupComplete != null) AddinStartupComplete(this, EventArgs.Empty);
        }

        /// <summary>What the host does when it closes.</summary>
        public void DisconnectFromHost()
        {
            if (AddinBeginShutdown != null) AddinBeginShutdown(this, EventArgs.Empty);
            foreach (ADXAppEvents events in Components<ADXAppEvents>())
                events.Attach(null);
        }

        /// <summary>The ribbon buttons shown in the given ribbon, in the module's order.</summary>
        public IEnumerable<ADXRibbonButtonBase> RibbonButtons(ADXRibbons ribbon)
        {
            return Components<ADXRibbonButtonBase>().Where(b => (b.Ribbons & ribbon) != 0 && b.OnClickSet);
        }

        private IEnumerable<T> Components<T>()
        {
            IContainer container = GetContainer();
            return container == null ? Enumerable.Empty<T>() : container.Components.OfType<T>();
        }

        private static string[] Hosts(ADXOfficeHostApp apps)
        {
            List<string> hosts = new List<string>();
            if ((apps & ADXOfficeHostApp.ohaWord) != 0) hosts.Add("Word");
            if ((apps & ADXOfficeHostApp.ohaExcel) != 0) hosts.Add("Excel");
            if ((apps & ADXOfficeHostApp.ohaPowerPoint) != 0) hosts.Add("PowerPoint");
            return hosts.ToArray();
        }

        private static string KeyPath(string host, Type t)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            return @"Software\Microsoft\Office\" + host + @"\AddIns\" + (progId == null ? t.FullName : progId.Value);
        }

        private static ADXOfficeHostApp SupportedBy(Type t)
        {
            using (ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t))
                return module.SupportedApps;
        }

        /// <summary>Makes each supported Office application load the add-in (LoadBehavior 3).</summary>
        public static void ADXRegister(Type t)
        {
            foreach (string host in Hosts(SupportedBy(t)))
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath(host, t)))
                {
                    key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                    key.SetValue("FriendlyName", t.Name);
                }
        }

        public static void ADXUnregister(Type t)
        {
            foreach (string host in Hosts(SupportedBy(t)))
                Registry.CurrentUser.DeleteSubKeyTree(KeyPath(host, t), false);
        }
    }

    public class ADXRibbonControls
    {
        private readonly List<object> items = new List<object>();

        public void Add(object control)
        {
            items.Add(control);
        }

        public IEnumerable<object> Items { get { return items; } }
    }

    public abstract class ADXRibbonControl : Component, IRibbonControl
    {
        protected ADXRibbonControl(IContainer container)
        {
            container.Add(this);
        }

        public string Caption { get; set; }
        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXRibbonControls Controls { get; } = new ADXRibbonControls();
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonMenu : ADXRibbonControl
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }
    }

    public abstract class ADXRibbonButtonBase : ADXRibbonControl
    {
        protected ADXRibbonButtonBase(IContainer container) : base(container) { }

        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public string ScreenTip { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;

        internal bool OnClickSet { get { return OnClick != null; } }

        /// <summary>What Office does when the user clicks the button.</summary>
        public void Click()
        {
            // Pressed is always false here, so a toggle button's state never reaches the handler,
            // whereas Add-in Express passes the pressed state.
            if (OnClick != null) OnClick(this, this, false);
        }
    }

    public class ADXRibbonButton : ADXRibbonButtonBase
    {
        public ADXRibbonButton(IContainer container) : base(container) { }
    }

    public class ADXRibbonSplitButton : ADXRibbonButtonBase
    {
        public ADXRibbonSplitButton(IContainer container) : base(container) { }
    }

    /// <summary>The application events of one Office host, raised to the module's handlers.</summary>
    public abstract class ADXAppEvents : Component
    {
        private HostApplication app;

        protected ADXAppEvents(IContainer container)
        {
            container.Add(this);
        }

        protected abstract bool Handles(HostApplication app);
        protected abstract void Opened(object document);
        protected abstract bool BeforeSave(object document);
        protected abstract bool BeforeClose(object document);

        internal void Attach(HostApplication host)
        {
            if (app != null)
            {
                app.DocumentOpened -= OnOpened;
                app.BeforeSave -= OnBeforeSave;
                app.BeforeClose -= OnBeforeClose;
            }
            // A host of another kind detaches the component, so each events component listens to
            // at most one application.
            app = host != null && Handles(host) ? host : null;
            if (app != null)
            {
                app.DocumentOpened += OnOpened;
                app.BeforeSave += OnBeforeSave;
                app.BeforeClose += OnBeforeClose;
            }
        }

        private void OnOpened(object document) { Opened(document); }
        private void OnBeforeSave(object document, ref bool cancel) { cancel |= BeforeSave(document); }
        private void OnBeforeClose(object document, ref bool cancel) { cancel |= BeforeClose(document); }

        protected static bool Raise(Delegate handler, object sender, ADXHostBeforeActionEventArgs e)
        {
            // Because handlers run through DynamicInvoke, an exception they throw arrives wrapped
            // in a TargetInvocationException.
            if (handler != null) handler.DynamicInvoke(sender, e);
            return e.Cancel;
        }
    }

    public class ADXWordAppEvents : ADXAppEvents
    {
        public ADXWordAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler DocumentOpen;
        public event ADXHostBeforeSave_EventHandler DocumentBeforeSave;
        public event ADXHostBeforeAction_EventHandler DocumentBeforeClose;

        protected override bool Handles(HostApplication app) { return app is Microsoft.Office.Interop.Word.Application; }
        protected override void Opened(object document) { if (DocumentOpen != null) DocumentOpen(this, document); }
        protected override bool BeforeSave(object document) { return Raise(DocumentBeforeSave, this, new ADXHostBeforeSaveEventArgs(document)); }
        protected override bool BeforeClose(object document) { return Raise(DocumentBeforeClose, this, new ADXHostBeforeActionEventArgs(document)); }
    }

    public class ADXExcelAppEvents : ADXAppEvents
    {
        public ADXExcelAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler WorkbookOpen;
        public event ADXHostBeforeSave_EventHandler WorkbookBeforeSave;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;

        protected override bool Handles(HostApplication app) { return app is Microsoft.Office.Interop.Excel.Application; }
        protected override void Opened(object document) { if (WorkbookOpen != null) WorkbookOpen(this, document); }
        protected override bool BeforeSave(object document) { return Raise(WorkbookBeforeSave, this, new ADXHostBeforeSaveEventArgs(document)); }
        protected override bool BeforeClose(object document) { return Raise(WorkbookBeforeClose, this, new ADXHostBeforeActionEventArgs(document)); }
    }

    /// <summary>PowerPoint announces a close that cannot be cancelled.</summary>
    public class ADXPowerPointAppEvents : ADXAppEvents
    {
        public ADXPowerPointAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler PresentationOpen;
        public event ADXHostBeforeAction_EventHandler PresentationBeforeSave;
        public event ADXHostActiveObject_EventHandler PresentationClose;

        protected override bool Handles(HostApplication app) { return app is Microsoft.Office.Interop.PowerPoint.Application; }
        protected override void Opened(object document) { if (PresentationOpen != null) PresentationOpen(this, document); }
        protected override bool BeforeSave(object document) { return Raise(PresentationBeforeSave, this, new ADXHostBeforeActionEventArgs(document)); }
        protected override bool BeforeClose(object document) { if (PresentationClose != null) PresentationClose(this, document); return false; }
    }
}
