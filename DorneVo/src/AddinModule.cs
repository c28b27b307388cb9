/*
 * Adds a ribbon tab to Word, Excel and PowerPoint whose buttons open, save, save as, edit
 * properties of, insert pictures from and compare documents kept on a server. It also hooks the
 * hosts' open, save and close events, so that a document the server knows is uploaded and unlocked
 * rather than only saved locally. Ribbon clicks and host events each resolve a host document
 * object, either the event's host object or GetActiveDocument, and pass it to the single
 * SolviVoAddIn made in the constructor, which does the transfer. The shared _saving flag marks
 * that the add-in itself is saving, so host save events raised by that work are not intercepted a
 * second time. Documents that LDProxy recognises by path are put in the add-in's cache when
 * opened; on close a Yes/No/Cancel prompt decides whether to upload, discard or abort. Startup
 * sets the certificate callback and hands the host to OfficeDocumentHelper; shutdown lets the
 * add-in and SessionManager clean up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using LDEditNow.WSClient;
using TalreTo;
using TalreTo.bean;
using TalreTo.form;
using TalreTo.logic;
using TalreTo.util;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using NLog;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace DorneVo
{
    [Guid("AC96ABE9-F540-42F0-A572-7FAF3D0F3D28")]
	[ProgId("DorneVo.AddinModule")]
	public partial class AddinModule : ADXAddinModule
	{
        /// <summary>
        /// Builds the ribbon and event wiring first, because ApplyLocalization writes captions into
        /// controls that InitializeComponent creates and also sets rm, which later prompts read.
        /// The SolviVoAddIn that every handler uses is created last.
        /// </summary>
        public AddinModule()
		{
			InitializeComponent();
            ApplyLocalization();

            solvivoAddIn = new SolviVoAddIn();
        }

        /// <summary>
        /// Static, so the static InitiateSSLTrust can log through it as well.
        /// </summary>
        private static NLog.Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Hashtable fileAlreadySaveIn = new Hashtable();

		/// <summary>
		/// Does every upload, download and lock operation; the shutdown handler checks it for null
		/// before use.
		/// </summary>
		private SolviVoAddIn solvivoAddIn = null;
        /// <summary>
        /// Localized message strings, set once by ApplyLocalization during construction and read by
        /// the prompts and error boxes.
        /// </summary>
        private ResourceManager rm = null;

        private ADXRibbonTab ribbonTab;
        private ADXRibbonGroup documentRibbonTabGroup;
        /// <summary>
        /// True while the add-in is itself saving. OfficeEvents_BeforeSave and the PowerPoint
        /// before-save handler let a save through untouched while it is set, so the host save
        /// raised by SaveInLD does not start another upload. Code that sets it clears it again once
        /// its own save returns.
        /// </summary>
        private bool _saving;
        private ADXExcelAppEvents adxExcelEvents;
        private ADXPowerPointAppEvents adxPowerPointEvents;
        private ADXWordAppEvents adxWordEvents;
        private ImageList imageList32;
        private ADXRibbonButton saveRibbonMenuButton;
        private ADXRibbonButton saveAsRibbonMenuButton;

        private ADXRibbonGroup otherRibbonTabGroup;
        private ADXRibbonButton settingsRibbonMenuButton;
        private ADXRibbonSplitButton helpRibbonSplitButton;
        private ADXRibbonMenu helpRibbonMenu;
        private ADXRibbonButton helpRibbonMenuButton;
        private ADXRibbonButton aboutRibbonMenuButton;

        private ADXRibbonButton openRibbonMenuButton;

        private ImageList imageList16;
		/// <summary>
		/// Holds only the newest timer started by the PowerPoint before-save handler; the tick
		/// handler works from its sender, so an older timer still runs and ticks after being
		/// replaced here.
		/// </summary>
		private Timer _timer;

        /// <summary>
        /// Created lazily by TheOfficeConfig and recreated after it has been disposed.
        /// </summary>
        private ConfigurationForm officeConfig;

        private ADXRibbonButton editPropertiesRibbonButton;
        private ADXRibbonSplitButton saveRibbonSplitButton;
        private ADXRibbonMenu saveRibbonMenu;
        private ADXRibbonButton saveMajorVersionRibbonButton;
        private ADXRibbonButton addPictureRibbonButton;
        private ADXRibbonButton compareRibbonButton;

        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Every component is registered with components, so disposing the container releases them.
        /// The captions are English defaults that ApplyLocalization later replaces. Image indexes
        /// follow the key order given to imageList32 and imageList16; for example Image = 1 is
        /// save.png and Image = 7 is the compare icon. The compare button appears only on the Word
        /// ribbon. saveButton_Click serves both the Save split button and its Save menu entry, and
        /// helpButton_OnClick serves both the Help split button and its Help entry. Word and Excel
        /// share the OfficeEvents close and save handlers, while PowerPoint has its own.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.adxPowerPointEvents = new AddinExpress.MSO.ADXPowerPointAppEvents(this.components);
            this.adxWordEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.ribbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.documentRibbonTabGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.saveRibbonMenu = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.saveMajorVersionRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.saveRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList32 = new System.Windows.Forms.ImageList(this.components);
            this.saveRibbonSplitButton = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.openRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.saveAsRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.editPropertiesRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.addPictureRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.compareRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.otherRibbonTabGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.settingsRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.helpRibbonSplitButton = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.helpRibbonMenu = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.helpRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList16 = new System.Windows.Forms.ImageList(this.components);
            this.aboutRibbonMenuButton = new AddinExpress.MSO.ADXRibbonButton(this.components);

            //
            // ribbonTab
            //
            this.ribbonTab.Caption = "SolviVo";
            this.ribbonTab.Controls.Add(this.documentRibbonTabGroup);
            this.ribbonTab.Controls.Add(this.otherRibbonTabGroup);
            this.ribbonTab.Id = "adxRibbonTab_8b5acb2b28c24638a231c26762c42a94";
            this.ribbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            //
            // documentRibbonTabGroup
            //
            this.documentRibbonTabGroup.Caption = "Document";
            this.documentRibbonTabGroup.Controls.Add(this.openRibbonMenuButton);
            this.documentRibbonTabGroup.Controls.Add(this.saveRibbonSplitButton);
            this.documentRibbonTabGroup.Controls.Add(this.saveAsRibbonMenuButton);
            this.documentRibbonTabGroup.Controls.Add(this.editPropertiesRibbonButton);
            this.documentRibbonTabGroup.Controls.Add(this.addPictureRibbonButton);
            this.documentRibbonTabGroup.Controls.Add(this.compareRibbonButton);
            this.documentRibbonTabGroup.Id = "adxRibbonGroup_70123ff58ef24083bdb4b3362450ebd6";
            this.documentRibbonTabGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.documentRibbonTabGroup.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            //
            // saveRibbonMenu
            //
            this.saveRibbonMenu.Caption = "saveRibbonMenu";
            this.saveRibbonMenu.Controls.Add(this.saveRibbonMenuButton);
            this.saveRibbonMenu.Controls.Add(this.saveMajorVersionRibbonButton);
            this.saveRibbonMenu.Id = "adxRibbonMenu_99c145ca45c946e1821e26545bfffc14";
            this.saveRibbonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.saveRibbonMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            //
            // saveRibbonMenuButton
            //
            this.saveRibbonMenuButton.Caption = "Save";
            this.saveRibbonMenuButton.Id = "adxRibbonButton_99cc7dbecfca4037bf4ccdef262387af";
            this.saveRibbonMenuButton.Image = 1;
            this.saveRibbonMenuButton.ImageList = this.imageList32;
            this.saveRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.saveRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.saveRibbonMenuButton.ScreenTip = "Save your file online";
            this.saveRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.saveButton_Click);
            //
            // imageList32
            //
            this.imageList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList32.Images.SetKeyName(0, "folder_open.png");
            this.imageList32.Images.SetKeyName(1, "save.png");
            this.imageList32.Images.SetKeyName(2, "save_as.png");
            this.imageList32.Images.SetKeyName(3, "gears.png");
            this.imageList32.Images.SetKeyName(4, "help2.ico");
            this.imageList32.Images.SetKeyName(5, "text_properties.png");
            this.imageList32.Images.SetKeyName(6, "picture-icon.png");
            this.imageList32.Images.SetKeyName(7, "icons8-compare-32.png");
            //
            // saveRibbonSplitButton
            //
            this.saveRibbonSplitButton.Caption = "Save";
            this.saveRibbonSplitButton.Controls.Add(this.saveRibbonMenu);
            this.saveRibbonSplitButton.Id = "adxRibbonSplitButton_975ef388f6754d60a53ea0ba586f63d6";
            this.saveRibbonSplitButton.Image = 1;
            this.saveRibbonSplitButton.ImageList = this.imageList32;
            this.saveRibbonSplitButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.saveRibbonSplitButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.saveRibbonSplitButton.ScreenTip = "Save your file online";
            this.saveRibbonSplitButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.saveRibbonSplitButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.saveButton_Click);

            this.saveMajorVersionRibbonButton.Caption = "Save Major Version";
            this.saveMajorVersionRibbonButton.Id = "adxRibbonButton_eb84e7faf2a8470cb609e0515d092939";
            this.saveMajorVersionRibbonButton.Image = 1;
            this.saveMajorVersionRibbonButton.ImageList = this.imageList32;
            this.saveMajorVersionRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.saveMajorVersionRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.saveMajorVersionRibbonButton.ScreenTip = "Save as major version";
            this.saveMajorVersionRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.saveMajorVersionButton_Click);

            //
            // openRibbonMenuButton
            //
            this.openRibbonMenuButton.Caption = "Open";
            this.openRibbonMenuButton.Id = "adxRibbonButton_902c7e858de640d58e34e6c790820f7c";
            this.openRibbonMenuButton.Image = 0;
            this.openRibbonMenuButton.ImageList = this.imageList32;
            this.openRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.openRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.openRibbonMenuButton.ScreenTip = "Open and search for files";
            this.openRibbonMenuButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.openRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.openButton_Click);
            //
            // saveAsRibbonMenuButton
            //
            this.saveAsRibbonMenuButton.Caption = "Save As";
            this.saveAsRibbonMenuButton.Id = "adxRibbonButton_4c6f3ef5e44f4342a9823eede610204c";
            this.saveAsRibbonMenuButton.Image = 2;
            this.saveAsRibbonMenuButton.ImageList = this.imageList32;
            this.saveAsRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.saveAsRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.saveAsRibbonMenuButton.ScreenTip = "Choose a folder and save online";
            this.saveAsRibbonMenuButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.saveAsRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.saveAsButton_Click);
            //
            // editPropertiesRibbonButton
            //
            this.editPropertiesRibbonButton.Caption = "Edit Properties";
            this.editPropertiesRibbonButton.Id = "adxRibbonButton_0e3bd7f145514814874e17140d7fae23";
            this.editPropertiesRibbonButton.Image = 5;
            this.editPropertiesRibbonButton.ImageList = this.imageList32;
            this.editPropertiesRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.editPropertiesRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.editPropertiesRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.editPropertiesRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.editPropertiesButton_OnClick);

            this.addPictureRibbonButton.Caption = "Add Picture";
            this.addPictureRibbonButton.Id = "adxRibbonButton_306aa1c4d93a442da9ae0c8e091ee2cc";
            this.addPictureRibbonButton.Image = 6;
            this.addPictureRibbonButton.ImageList = this.imageList32;
            this.addPictureRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.addPictureRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.addPictureRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.addPictureRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.addPictureRibbonButton_OnClick);

            //
            // compareRibbonButton
            //
            this.compareRibbonButton.Caption = "Compare Versions";
            this.compareRibbonButton.Id = "adxRibbonButton_f29863bbc0bd47958a7981a1bd23ccf2";
            this.compareRibbonButton.Image = 7;
            this.compareRibbonButton.ImageList = this.imageList32;
            this.compareRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.compareRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.compareRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.compareRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.compareRibbonButton_OnClick);
            //
            // otherRibbonTabGroup
            //
            this.otherRibbonTabGroup.Caption = "Other";
            this.otherRibbonTabGroup.Controls.Add(this.settingsRibbonMenuButton);
            this.otherRibbonTabGroup.Controls.Add(this.helpRibbonSplitButton);
            this.otherRibbonTabGroup.Id = "adxRibbonGroup_dc4cb6f237d444f98be5da3132ec2db0";
            this.otherRibbonTabGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.otherRibbonTabGroup.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            //
            // settingsRibbonMenuButton
            //
            this.settingsRibbonMenuButton.Caption = "Settings";
            this.settingsRibbonMenuButton.Id = "adxRibbonButton_712abb246e39443aadced76d1abd3d0c";
            this.settingsRibbonMenuButton.Image = 3;
            this.settingsRibbonMenuButton.ImageList = this.imageList32;
            this.settingsRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.settingsRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.settingsRibbonMenuButton.ScreenTip = "Modify the settings of the toolbar";
            this.settingsRibbonMenuButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.settingsRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.settingsRibbonMenuButton_OnClick);
            //
            // helpRibbonSplitButton
            //
            this.helpRibbonSplitButton.Caption = "Help";
            this.helpRibbonSplitButton.Controls.Add(this.helpRibbonMenu);
            this.helpRibbonSplitButton.Id = "adxRibbonSplitButton_6f44ae7df1074d0db6eeb253d7295aa3";
            this.helpRibbonSplitButton.Image = 4;
            this.helpRibbonSplitButton.ImageList = this.imageList32;
            this.helpRibbonSplitButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonSplitButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.helpRibbonSplitButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.helpRibbonSplitButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.helpButton_OnClick);
            //
            // helpRibbonMenu
            //
            this.helpRibbonMenu.Caption = "help";
            this.helpRibbonMenu.Controls.Add(this.helpRibbonMenuButton);
            this.helpRibbonMenu.Controls.Add(this.aboutRibbonMenuButton);
            this.helpRibbonMenu.Id = "adxRibbonMenu_bcb113c159ea45049233407d68c5fc09";
            this.helpRibbonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            //
            // helpRibbonMenuButton
            //
            this.helpRibbonMenuButton.Caption = "Help";
            this.helpRibbonMenuButton.Id = "adxRibbonButton_cb8811ebc9704e11850631d2baf5f39a";
            this.helpRibbonMenuButton.Image = 0;
            this.helpRibbonMenuButton.ImageList = this.imageList16;
            this.helpRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.helpRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.helpButton_OnClick);
            //
            // imageList16
            //
            this.imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList16.Images.SetKeyName(0, "help2.png");
            //
            // aboutRibbonMenuButton
            //
            this.aboutRibbonMenuButton.Caption = "About";
            this.aboutRibbonMenuButton.Id = "adxRibbonButton_881fca241ac746d2af64f4f3c634ab4b";
            this.aboutRibbonMenuButton.Image = 0;
            this.aboutRibbonMenuButton.ImageList = this.imageList16;
            this.aboutRibbonMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.aboutRibbonMenuButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation | AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.aboutRibbonMenuButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.aboutButton_OnClick);

            //
			// existing events
			//
			this.adxExcelEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookOpen);
			this.adxExcelEvents.WorkbookBeforeClose += OfficeEvents_BeforeClose;
			this.adxExcelEvents.WorkbookBeforeSave += OfficeEvents_BeforeSave;
			
            this.adxPowerPointEvents.PresentationClose += adxPowerPointEvents_PresentationClose;
            this.adxPowerPointEvents.PresentationOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxPowerPointEvents_PresentationOpen);
			this.adxPowerPointEvents.PresentationBeforeSave += adxPowerPointEvents_PresentationBeforeSave;


			this.adxWordEvents.DocumentBeforeClose += OfficeEvents_BeforeClose;
			this.adxWordEvents.DocumentBeforeSave += OfficeEvents_BeforeSave;
            this.adxWordEvents.DocumentOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxWordEvents_DocumentOpen);

			//
			// AddinModule
			//
			this.AddinName = "DorneVo";
			this.Description = "SolviVo Microsoft Office is a module for Windows users that allows direct access to SolviVo from within Microsoft Office 2010-2016 Word, Excel and PowerPoint.";
			this.SupportedApps =  AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaWord | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
			this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
        }
		/// <summary>
		/// Returns the container that owns the designer components, and creates one if it is asked
		/// for before InitializeComponent has run.
		/// </summary>
		public override System.ComponentModel.IContainer GetContainer()
		{
			if (components == null) 
				components = new System.ComponentModel.Container();
			return components;
		}
		/// <summary>
		/// Called during COM registration of the assembly; all work is delegated to the Add-in
		/// Express registration routine.
		/// </summary>
		[ComRegisterFunction()]
		public static void AddinRegister(System.Type t)
		{
			AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
		}
		/// <summary>
		/// Counterpart of AddinRegister, called during COM unregistration.
		/// </summary>
		[ComUnregisterFunction()]
		public static void AddinUnregister(System.Type t)
		{
			AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
		}
		public override void UninstallControls()
		{
			base.UninstallControls();
		}
        /// <summary>
        /// Each string is looked up in the Messages resources for the current UI culture. Only the
        /// captions of Help, About, Add Picture and Compare are set here, so those buttons keep
        /// their designer screen tips.
        /// </summary>
        private void ApplyLocalization() 
		{
			rm = new System.Resources.ResourceManager(typeof(DorneVo.Resources.Messages));

			this.documentRibbonTabGroup.Caption = rm.GetString("document");

            this.openRibbonMenuButton.Caption = rm.GetString("open");
            this.openRibbonMenuButton.ScreenTip = rm.GetString("openbtn_stip");
            
            this.saveRibbonSplitButton.Caption = rm.GetString("save");
            this.saveRibbonSplitButton.ScreenTip = rm.GetString("savebtn_stip");
            this.saveRibbonMenuButton.Caption = rm.GetString("save");
            this.saveRibbonMenuButton.ScreenTip = rm.GetString("savebtn_stip");
            this.saveAsRibbonMenuButton.Caption = rm.GetString("saveAs");
            this.saveAsRibbonMenuButton.ScreenTip = rm.GetString("saveasbtn_stip");
            this.editPropertiesRibbonButton.Caption = rm.GetString("editProperties");
            this.editPropertiesRibbonButton.ScreenTip = rm.GetString("editpropertiesbtn_stip");

            this.otherRibbonTabGroup.Caption = rm.GetString("other");
			this.settingsRibbonMenuButton.Caption = rm.GetString("settings");
            this.settingsRibbonMenuButton.ScreenTip = rm.GetString("settingsbtn_stip");
            this.helpRibbonSplitButton.Caption = rm.GetString("help");
            this.helpRibbonMenuButton.Caption = rm.GetString("help");
            this.aboutRibbonMenuButton.Caption = rm.GetString("about");
            this.addPictureRibbonButton.Caption = rm.GetString("addPicture");
            this.compareRibbonButton.Caption = rm.GetString("compare_version");
        }
		
        #region ADXWordDocEvents_Handlers

        #region ADXWordEvents

		/// <summary>
		/// Returns true only when the user picks Cancel, or Yes and the upload fails, which tells the
		/// host to abort the close.
		/// In every other case, including an exception, it returns false. A document known to be on
		/// the server is then unlocked and dropped from the cache.
		/// </summary>
		private bool DocumentBeforeClose(object localDoc)
		{
			bool retVal = false;

			// When OfficeDocumentHelper.IgnoreClose is set the close goes ahead untouched: no
			// prompt, no upload and no unlock.
			if (OfficeDocumentHelper.IgnoreClose)
			{
				return false;
			}

			if (localDoc == null)
			{
				_log.Debug("DocumentBeforeClose active document is null, exiting.");
				return false;
			}
			bool flag = false;
			bool savedOnline = false;		
			
			OfficeDocument officeDoc = new OfficeDocument(localDoc);
			
			// The path is read before anything can close the document, because the finally block
			// unlocks by path even after the No branch has already closed it.
			string localDocFilename = officeDoc.GetPath();
			
			try
			{
                _log.Debug("DocumentBeforeClose removing the document from the engine success");
				
                // The prompt appears only for a document known to be online that
                // OfficeDocumentHelper reports as updated; unchanged or local-only documents close
                // without a question.
                savedOnline = solvivoAddIn.IsDocSavedOnline(localDoc);
                if (savedOnline && OfficeDocumentHelper.IsDocUpdated())
				{
					// Yes uploads and lets the close continue unless the upload fails; No closes
					// without saving and still unlocks; Cancel keeps both the document and its
					// lock.
					DialogResult ret = MessageBoxHandler.ShowQuestion(MessageBoxButtons.YesNoCancel, rm.GetString("question_savebeforeclose"), officeDoc.GetDocumentName());
					switch (ret)
					{
						case System.Windows.Forms.DialogResult.Yes:							
							// Set so the host save that SaveInLD causes passes through
							// OfficeEvents_BeforeSave instead of being uploaded a second time.
							this._saving = true;
							_log.Debug("DocumentBeforeClose Before SaveInLD");
							if (!this.solvivoAddIn.SaveInLD(this.HostApplication, localDoc))
							{
								// The upload failed: the close is cancelled and the lock kept, as for Cancel.
								flag = true;
								retVal = true;
							}
							_log.Debug("DocumentBeforeClose After SaveInLD");
							
							break;
						case System.Windows.Forms.DialogResult.No:
							this._saving = true;
							_log.Debug("before officeDoc.CloseWithoutSaving()");
							officeDoc.CloseWithoutSaving();
							break;
						case System.Windows.Forms.DialogResult.Cancel:
							flag = true;
							retVal = true;
							break;
					}
				}	
			}
			catch (System.Exception ex)
			{
                // An exception lets the close proceed; because flag is still false, the finally
                // block unlocks the document if savedOnline was already found true.
                _log.Debug("DocumentBeforeClose ex: " + ex.Message);
				retVal = false;
			}
			finally {
				// Cleared on every outcome, including the Yes and No branches that set it.
				_saving = false;
				_log.Debug("flag: {0}", flag);
				// flag true means the close was cancelled, so the document stays open and locked.
				// Otherwise an online document is unlocked and removed from the cache; a failure
				// there is only logged, so it never blocks the close.
				if (!flag)
				{
					try
					{
						_log.Debug("flag is FALSE, unlock and removing from the cache ");
						if (savedOnline) {
							_log.Debug("doc is Saved Online, unlock and removing from the cache ");
							this.solvivoAddIn.UnlockAndRemove(localDocFilename);
						} else {
							_log.Debug("doc is NOT Saved Online, Nothing TO DO");
						}
					}
					catch (System.Exception ex)
					{
                        _log.Warn(ex, "DocumentBeforeClose failed during UnlockAndRemove(documentPath). ignoring.", new object[0]);
                    }
				}
			    _log.Debug("DocumentBeforeClose Exit");
			}
			return retVal;
		}
		#endregion

		#region ADX PowerPoint

		/// <summary>
		/// Runs the shared close logic; this event has no cancel argument, so the returned value is
		/// discarded.
		/// </summary>
		private void adxPowerPointEvents_PresentationClose(object sender, object hostObj)
		{
			this.DocumentBeforeClose(hostObj);
		}

		private void adxPowerPointEvents_PresentationOpen(object sender, object hostObj)
		{
			this.DocumentOpen(hostObj);
		}
		
		#endregion

		#region OfficeEvents Handlers
		/// <summary>
		/// Handles both Excel's workbook close and Word's document close, and e.Cancel receives
		/// DocumentBeforeClose's result, so true aborts the close. While the call runs only the
		/// Excel subscription is detached, which keeps an Excel close raised during the prompt or
		/// upload from entering this logic again.
		/// </summary>
		private void OfficeEvents_BeforeClose(object sender, ADXHostBeforeActionEventArgs e)
		{
            _log.Debug("OfficeEvents_BeforeClose Enter");

			//first unregister the handler.
            adxExcelEvents.WorkbookBeforeClose -= OfficeEvents_BeforeClose;
			
			e.Cancel = DocumentBeforeClose(e.HostObject); // hostObject == active workbook/document/presentation
			
			//add handler again
            adxExcelEvents.WorkbookBeforeClose += OfficeEvents_BeforeClose;
		}

        /// <summary>
        /// For an online document a host save is replaced by an upload through SaveInLD and the
        /// host's own save is cancelled. While _saving is true the event is let through, so the
        /// local save that the add-in's own work needs still happens. If the upload throws,
        /// e.Cancel stays false and the host goes on with its local save after the error is shown.
        /// </summary>
        private void OfficeEvents_BeforeSave(object sender, ADXHostBeforeSaveEventArgs e)
        {
            _log.Debug("OfficeEvents_BeforeSave Enter.");

            object localDoc = e.HostObject;
			if (localDoc != null) {
                bool isDocSavedOnline = this.solvivoAddIn.IsDocSavedOnline(localDoc);
				
				if(isDocSavedOnline) {
					try
					{
						if (!_saving) {

							_saving = true;

							_log.Debug("OfficeEvents_BeforeSave Before SaveInLD");
						
							solvivoAddIn.SaveInLD(HostApplication, localDoc);
							_log.Debug("OfficeEvents_BeforeSave After SaveInLD");
							
							e.Cancel = true;
						}
						
					}
					catch (System.Exception ex)
					{
						//show exception                        
						if (ex.InnerException != null)
						{
                            _log.Error(ex, "OfficeEvents_BeforeSave InnerException", new object[0]);
                            MessageBoxHandler.ShowError(rm.GetString("error_duringsave01"), System.Environment.NewLine, ex.InnerException.Message);
						}
						else
						{
                            _log.Error(ex, "OfficeEvents_BeforeSave Exception", new object[0]);
                            MessageBoxHandler.ShowError(rm.GetString("error_duringsave"));
						}
					} 
					finally {
						_saving = false;
                        _log.Debug("OfficeEvents_BeforeSave Exit.");
					}
				}	
			}
		}
		#endregion

		#region ADX PowerPoint

		/// <summary>
		/// Unlike the Word and Excel handler, this one never cancels the save: PowerPoint saves
		/// locally, and the upload is scheduled on a timer that carries the presentation in its
		/// Tag.
		/// </summary>
		private void adxPowerPointEvents_PresentationBeforeSave(object sender, ADXHostBeforeActionEventArgs e)
		{
            _log.Debug("adxPowerPointEvents_PresentationBeforeSave Enter");

            if (!_saving)
			{
                object localDoc = e.HostObject;
				if (localDoc != null) {
                    bool isDocSavedOnline = this.solvivoAddIn.IsDocSavedOnline(localDoc);
					
					if(isDocSavedOnline) {			
						//with .ppt files, saving gives different hostObject it seems
						//so using a timer to hackit
                        _log.Debug("adxPowerPointEvents_PresentationBeforeSave starting _timer");

                        // Each save starts its own timer. The tick handler stops the timer that
                        // fired, the sender. The 200 ms gives PowerPoint time to finish its own
                        // save first.
                        _timer = new System.Windows.Forms.Timer()
                        {
                            Tag = localDoc
                        };
						_timer.Tick += PowerPointSaveTimerTick;
                    	_timer.Interval = 200;
                        _timer.Start();
					}	
				}
            }
        }
		
		/// <summary>
		/// Stops the timer that fired before doing anything, so each timer uploads at most once.
		/// _saving is held during the upload, so the before-save event raised by SaveInLD's own
		/// save does not schedule another timer.
		/// </summary>
		private void PowerPointSaveTimerTick(object sender, System.EventArgs e) {
            _log.Debug("adxPowerPointEvents_PresentationBeforeSave _timer fired");
			System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender;
			object tagLocalDoc = timer.Tag;
			timer.Stop();
            _saving = true;
			try
			{
				if (tagLocalDoc != null) {
					object localDoc = null;
					// A tag that is a presentation is used as is. Any other tag is replaced by
					// the currently active presentation.
					if (tagLocalDoc is Microsoft.Office.Interop.PowerPoint.Presentation) {
                        _log.Debug("tag is PowerPoint.Presentation");
                        localDoc = tagLocalDoc;
					} else {
                        _log.Debug("tag IS NOT PowerPoint.Presentation");
						localDoc = GetActiveDocument();
					}
					
	                // Checked again because localDoc may now be the active presentation rather
	                // than the object tested when the timer was scheduled.
	                bool isDocSavedOnline = this.solvivoAddIn.IsDocSavedOnline(localDoc);
					
					if(isDocSavedOnline) {
						solvivoAddIn.SaveInLD(HostApplication, localDoc);
					}
		        }
			}
			catch (System.Exception ex)
			{
				// The exception is logged and rethrown; the finally block still clears _saving
				// first.
				_log.Error(ex, "[PowerPointSaveTimerTick] Exception during Save");
				throw ex;
			}
			finally
			{
				_saving = false;
			}
		}
		#endregion
		
		#region ADX WordEvents

		private void adxWordEvents_DocumentOpen(object sender, object hostObj)
		{
            this.DocumentOpen(hostObj);
		}

		#endregion 

		#region ADX Excel
		private void adxExcelEvents_WorkbookOpen(object sender, object hostObj)
		{
			_log.Debug("adxExcelEvents_WorkbookOpen");
			this.DocumentOpen(hostObj);
		}
		
		#endregion
		/// <summary>
		/// Documents whose path LDProxy recognises get an LDDocument built from the record LDProxy
		/// returns (id, file name, extension, language, folder) and added to the add-in's cache.
		/// Any other document is left alone. A failure is logged and shown, and the document stays
		/// open either way.
		/// </summary>
		private void DocumentOpen(object localDoc)
		{
			if (localDoc == null)
			{
				_log.Debug("DocumentOpen active document is null, exiting.");
				return;
			}
			
			OfficeDocument officeDoc = new OfficeDocument(localDoc);
			try
			{
                var documentPath = officeDoc.GetPath();
                _log.Debug(@"path: " + documentPath);
                // check if this is a document from SolviVo
                if (LDProxy.isSolvivoDocument(documentPath))
                {
                    _log.Debug("This is a Document from SolviVo");
                    var edoc = LDProxy.EditNowDocFromDocPath(documentPath);
                    var doc = new LDDocument
                    {
                        ID = edoc.document.docId,
                        LocalFilename = documentPath,
                        FileName = edoc.document.fileName,
                        Extension = edoc.document.fileExtension,
                        Language = edoc.document.lang,
                        FolderID = edoc.document.folderId,
                        Type = "EditNowDocument"
                    };

                    solvivoAddIn.AddDocToCache(doc);
                }

            }
			catch (System.Exception ex)
			{
                _log.Error(ex, "Exception checking document provenience");
                MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		#endregion
		#region ribbons

		/// <summary>
		/// Shows the configuration form modally; only OK resets the add-in's file browser, and any
		/// other result leaves it as it was.
		/// </summary>
		private void settingsRibbonMenuButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
			DialogResult result = TheOfficeConfig.ShowDialog();
			if (result == DialogResult.OK) {
				_log.Debug("isGoodConnection: {0}", TheOfficeConfig.isGoodConnection);
				this.solvivoAddIn.ResetFilebrowser();
			}
        }

		/// <summary>
		/// One form is reused across clicks until it is disposed, after which the next access
		/// builds a new one.
		/// </summary>
		public ConfigurationForm TheOfficeConfig
		{
			get
			{
				if (officeConfig == null  || officeConfig.IsDisposed) {
					officeConfig = new ConfigurationForm();
				}
				return officeConfig;
			}
		}
		
		#region help and about
		
		/// <summary>
		/// Opens the help page through the shell, which hands the address to the default browser.
		/// </summary>
		private void helpButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			System.Diagnostics.Process.Start("http://docs.addin-help.example/en/microsoft-office-addin");
		}

        /// <summary>
        /// Each click creates and shows a new modeless About box.
        /// </summary>
        private void aboutButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            var form = new LDAboutBox();
            form.Show();
        }
		
		#endregion

        #region document group tab button handlers

        /// <summary>
        /// _saving is held while EditProperties runs, so any host save event it raises passes
        /// through the save handlers untouched. It is cleared on success and also before the
        /// exception is rethrown.
        /// </summary>
        private void editPropertiesButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            object localDoc = GetActiveDocument();
            if (localDoc != null)
            {
                this._saving = true;
                try
                {
                    this.solvivoAddIn.EditProperties(HostApplication, localDoc);
                    _saving = false;
                }
                catch (Exception ldex)
                {
                    _saving = false;
                    throw ldex;
                }
            }
        }



        /// <summary>
        /// These three return null unless the host is that application, because the as cast yields
        /// null on a type mismatch; SetCurrentApp and GetActiveDocument rely on that.
        /// </summary>
        public Microsoft.Office.Interop.Excel._Application ExcelApp
		{
			get 
			{
                return HostApplication as Microsoft.Office.Interop.Excel._Application;
			}
		}
        public Microsoft.Office.Interop.PowerPoint._Application PowerPointApp
        {
            get
            {
                return HostApplication as Microsoft.Office.Interop.PowerPoint._Application;
            }
        }
        public Microsoft.Office.Interop.Word._Application WordApp
        {
            get
            {
                return HostApplication as Microsoft.Office.Interop.Word._Application;
            }
        }
        /// <summary>
        /// Chooses the host by a case-insensitive substring of HostName, such as "word" in
        /// "Microsoft Word". An unknown host gives null, which callers treat as no open document.
        /// </summary>
        protected object GetActiveDocument() {
			String hostName = this.HostName;
			if (hostName.ToLower().Contains("word"))
			{  
				return WordApp.ActiveDocument;

			} 
			else if (hostName.ToLower().Contains("excel"))
			{
				return ExcelApp.ActiveWorkbook;
			}
			else if (hostName.ToLower().Contains("powerpoint"))
            {
				return PowerPointApp.ActivePresentation;
			} else 
				return null;
        }
		        
		/// <summary>
		/// Uploads directly, with _saving set so the host before-save events caused by SaveInLD do
		/// not start a second upload.
		/// </summary>
		private void saveButton_Click(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
            object localDoc = GetActiveDocument();
			if (localDoc != null) {
				this._saving = true;
                this.solvivoAddIn.SaveInLD(this.HostApplication, localDoc);
				this._saving = false;
            }
		}

		/// <summary>
		/// Uses the same _saving guard as Save, but calls SaveAsInLD, which lets the user choose a
		/// target folder.
		/// </summary>
		private void saveAsButton_Click(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
            object localDoc = GetActiveDocument();
			if (localDoc != null) {
				this._saving = true;
                this.solvivoAddIn.SaveAsInLD(this.HostApplication, localDoc);
				this._saving = false;
            }
		}

        /// <summary>
        /// Raises SaveMajorVersion on the add-in for exactly one save. The finally block clears it
        /// even when the save throws, so later saves run without it.
        /// </summary>
        private void saveMajorVersionButton_Click(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                solvivoAddIn.SaveMajorVersion = true;
                saveButton_Click(sender, control, pressed);
            }
            finally
            {
                solvivoAddIn.SaveMajorVersion = false;
            }
        }

        /// <summary>
        /// OpenFromLD runs the whole open flow; its errors are logged and shown in a message box
        /// instead of reaching the host.
        /// </summary>
        private void openButton_Click(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            _log.Debug("Request OpenDocument from LD");

            try
            {
                this.solvivoAddIn.OpenFromLD(this.HostApplication);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Exception during open document");
                MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
		#endregion
		#region module events

		#region AddinStartupComplete

		/// <summary>
		/// Runs once the host has loaded the add-in: it logs the assembly version, sets the
		/// process-wide certificate callback and hands the host application to
		/// OfficeDocumentHelper.
		/// </summary>
		private void AddinModule_AddinStartupComplete(object sender, System.EventArgs e)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            var version = assembly.Version.ToString();

            _log.Debug("AddinStartupComplete called version: {0}", version);
            AddinModule.InitiateSSLTrust();
            this.SetCurrentApp();
		}
		
		/// <summary>
		/// Hands the host application to OfficeDocumentHelper, which saves, converts and opens
		/// documents through it.
		/// </summary>
		private void SetCurrentApp()
		{
			if (WordApp != null)
				OfficeDocumentHelper.SetWordApp(WordApp);
			else if (ExcelApp != null)
				OfficeDocumentHelper.SetExcelApp(ExcelApp);
			else if (PowerPointApp != null)
				OfficeDocumentHelper.SetPpApp(PowerPointApp);
		}

		/// <summary>
		/// Sets the process-wide ServicePointManager callback to one that accepts a server
		/// certificate only when sslPolicyErrors is None, so a name mismatch or an untrusted chain
		/// is rejected. It applies to every HTTPS call in the host process that goes through
		/// ServicePointManager.
		/// </summary>
		public static void InitiateSSLTrust()
		{
			try
			{
				System.Net.ServicePointManager.ServerCertificateValidationCallback =
				new System.Net.Security.RemoteCertificateValidationCallback(
					delegate (object certSender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
					{ return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }
				);
			}
			catch (Exception ex)
			{
				_log.Error(ex, "Error disabling SSL Trust");
			}
		}
		
		#endregion		
			
		#region AddinBeginShutdown
		
		/// <summary>
		/// The add-in's OnShutdown runs first, and SessionManager.ShutDown runs last, even when
		/// solvivoAddIn is null.
		/// </summary>
		private void AddinModule_AddinBeginShutdown(object sender, System.EventArgs e)
		{
            _log.Info("Addin Shutdown called.");
            _log.Info("Calling solvivoAddIn.OnShutdown");
            if (solvivoAddIn != null)
            {
                solvivoAddIn.OnShutdown();
            }
            _log.Info("Shutdown finished.");

            SessionManager.ShutDown();
		}
		
		#endregion

		#endregion

		/// <summary>
		/// GetPictureFromLD returns an LDDocument whose LocalFilename is used as the image file,
		/// and null means nothing is inserted. Word adds the picture to the document's shapes,
		/// Excel places it at the active cell, and PowerPoint puts it on the slide shown in the
		/// active window. Any failure is logged and shown.
		/// </summary>
		private void addPictureRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			_log.Debug("Request addPicture from LD");

		    try
		    {
				LDDocument ret = this.solvivoAddIn.GetPictureFromLD(this.HostApplication);
				
				if (ret != null) {					
					object localDoc = GetActiveDocument();
	                if (localDoc is Document) {
	                	Document doc = (Document) localDoc;
						doc.Shapes.AddPicture(ret.LocalFilename);
	                } else if (localDoc is Workbook) {
	                	Workbook doc = (Workbook) localDoc;
	                	Worksheet worksheet = (Worksheet)doc.ActiveSheet;
						Microsoft.Office.Interop.Excel.Range activeCell = worksheet.Application.ActiveCell;
						// Excel reports Left and Top as double values in points, and AddPicture
						// takes float.
						float left = (float) (double) activeCell.Left;
						float top = (float) (double) activeCell.Top;
						// Pictures.Insert is used only to learn the image's own width and height;
						// that temporary picture is deleted once a shape of the same size has been
						// added at the active cell.
						Microsoft.Office.Interop.Excel.Pictures pictureContainter = worksheet.Pictures(Type.Missing) as Microsoft.Office.Interop.Excel.Pictures;
						Microsoft.Office.Interop.Excel.Picture tmp = pictureContainter.Insert(ret.LocalFilename, Type.Missing);
						Microsoft.Office.Interop.Excel.Shape shape = worksheet.Shapes.AddPicture(ret.LocalFilename, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, left, top, (float) tmp.Width, (float) tmp.Height);
						tmp.Delete();
	                } else if (localDoc is Presentation) {
	                   	Microsoft.Office.Interop.PowerPoint.Presentation doc = (Microsoft.Office.Interop.PowerPoint.Presentation) localDoc;
						// An empty presentation first gets a title slide, so there is a slide to
						// hold the picture.
						if (doc.Slides.Count == 0) doc.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutTitle);
						Microsoft.Office.Interop.PowerPoint.Slide slide = (Microsoft.Office.Interop.PowerPoint.Slide)doc.Application.ActiveWindow.View.Slide;
						// Placed 100 points from the slide's top-left corner; -1 for width and
						// height keeps the picture's own size.
						slide.Shapes.AddPicture(ret.LocalFilename, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 100, 100, -1, -1);
	                }
				}
			}				
			catch (Exception ex)
			{
				_log.Error(ex, "Exception during addPicture");
				MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Any failure while reading the active document is swallowed and treated as no document,
		/// which shows the localized warning. Errors from CompareVersion itself are logged and
		/// shown as an error.
		/// </summary>
		private void compareRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			object localDoc = null;
			try {
				localDoc = this.GetActiveDocument();
			} catch (Exception) { }
			
			if (localDoc != null) {
				try
				{
					solvivoAddIn.CompareVersion(HostApplication, localDoc);
				}
				catch (Exception ex)
				{
					_log.Error(ex, "Exception during Document Comparison");
                    MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
			} else {
                MessageBox.Show(rm.GetString("compare_no_document_opened"), @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
