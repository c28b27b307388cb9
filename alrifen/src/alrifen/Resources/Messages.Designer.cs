namespace alrifen.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Messages() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("alrifen.Resources.Messages", typeof(Messages).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The document is locked by another user and cannot be edited..
        /// </summary>
        internal static string DOCUMENT_ALREADY_LOCKED {
            get {
                return ResourceManager.GetString("DOCUMENT_ALREADY_LOCKED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The document could not be opened..
        /// </summary>
        internal static string LAUNCHER_ERROR {
            get {
                return ResourceManager.GetString("LAUNCHER_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This Office version supports editing existing documents only..
        /// </summary>
        internal static string OFFICE_VERSION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("OFFICE_VERSION_NOT_SUPPORTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The document has changed. Save it as a new version in SolviVo?.
        /// </summary>
        internal static string PROMPT_SAVE_IN_SOLVIVO {
            get {
                return ResourceManager.GetString("PROMPT_SAVE_IN_SOLVIVO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save in SolviVo.
        /// </summary>
        internal static string SAVE_IN_SOLVIVO {
            get {
                return ResourceManager.GetString("SAVE_IN_SOLVIVO", resourceCulture);
            }
        }
    }
}
