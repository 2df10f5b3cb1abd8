/*
 * Holds the option values that Texy turns into the XML-RPC configuration struct for the remote
 * conversion call. ConfigurationStub is the root: it carries the top-level flags, three
 * allow-lists and one object per module, and each module object only holds values whose defaults
 * are set in its constructor. Texy creates one ConfigurationStub when it is constructed and
 * returns that same object from its Configuration property, so callers change options by setting
 * properties on it and its modules. Nothing here validates or sends anything.
 * GetConfigurationStruct reads every property into dotted keys, but only ToXhtml(true) includes
 * that struct in the request, while ToXhtml() and ToString() send an empty one.
 */
using System;
using System.Collections.Generic;
using CookComputing.XmlRpc;

namespace DaldaRio.Gryphoon.TexyRpc
{
    /// <summary>
    /// Container class for tags and attributes.
    /// </summary>
    public class Tag
    {
        #region instance variables

        /// <summary>
        /// Used as the member key of the allowedTags struct that Texy.GetConfigurationStruct
        /// builds, so two Tags with the same Name in one list would both add that key.
        /// </summary>
        private string name;

        /// <summary>
        /// Attribute names permitted on this tag; whether the list is empty decides what is sent.
        /// Tag("a") with "href" and "title" becomes a: [href, title], while Tag("br") with no
        /// attributes becomes br: true.
        /// </summary>
        private List<string> attributes;
        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Tag"/> class.
        /// </summary>
        public Tag()
        {
            // The list starts non-null so GetConfigurationStruct can read Attributes.Count and
            // call ToArray on any Tag; the name starts empty and is set later through Name.
            this.name = String.Empty;
            this.attributes = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tag"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public Tag(string name)
        {
            // The name is stored exactly as given, with no check; only the attribute list is
            // created here.
            this.name = name;
            this.attributes = new List<string>();
        }

        #endregion

        #region interface

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Getter only: callers add or remove attribute names on the returned list, which stays the
        /// same instance for the Tag's lifetime.
        /// </summary>
        public List<string> Attributes
        {
            get { return attributes; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class BlockModuleStub
    {
        #region instance variables

        private bool allowedPre;

        private bool allowedText;

        private bool allowedHtml;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockModuleStub"/> class.
        /// </summary>
        public BlockModuleStub()
        {
            // All three block kinds start enabled; they are sent as blockModule.allowed.pre, .text
            // and .html when configuration is included.
            this.allowedHtml = true;
            this.allowedPre = true;
            this.allowedText = true;
        }

        #endregion

        #region interface

        public bool AllowedPre
        {
            get { return this.allowedPre; }
            set { this.allowedPre = value; }
        }

        public bool AllowedText
        {
            get { return this.allowedText; }
            set { this.allowedText = value; }
        }

        public bool AllowedHtml
        {
            get { return this.allowedHtml; }
            set { this.allowedHtml = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class FormatterModuleStub
    {
        #region instance variables

        /// <summary>
        /// Sent as the integer formatterModule.lineWrap; no range check is made here, so any int,
        /// including zero or a negative value, is passed through.
        /// </summary>
        private int lineWrap;

        /// <summary>
        /// Not set in the constructor, so it starts as false.
        /// </summary>
        private bool indent;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatterModuleStub"/> class.
        /// </summary>
        public FormatterModuleStub()
        {
            // Only the wrap width gets an explicit default, 72.
            this.lineWrap = 72;
        }

        #endregion

        #region interface

        public int LineWrap
        {
            get { return this.lineWrap; }
            set { this.lineWrap = value; }
        }

        public bool Indent
        {
            get { return this.indent; }
            set { this.indent = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class HeadingModuleStub
    {
        #region instance variables

        private bool allowedSurrounded;

        private bool allowedUnderlined;

        private int top;

        private int balancing;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeadingModuleStub"/> class.
        /// </summary>
        public HeadingModuleStub()
        {
            this.allowedSurrounded = true;
            this.allowedUnderlined = true;
            // Both top and balancing start at 1 and are sent unchanged as the integers
            // headingModule.top and headingModule.balancing.
            this.top = 1;
            this.balancing = 1;
        }

        #endregion

        #region interface

        public bool AllowedSurrounded
        {
            get { return this.allowedSurrounded; }
            set { this.allowedSurrounded = value; }
        }

        public bool AllowedUnderlined
        {
            get { return this.allowedUnderlined; }
            set { this.allowedUnderlined = value; }
        }

        public int Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public int Balancing
        {
            get { return this.balancing; }
            set { this.balancing = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class ImageModuleStub
    {
        #region instance variables

        private string root;

        private string linkedRoot;

        private string leftClass;

        private string rightClass;

        private string defaultAlt;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageModuleStub"/> class.
        /// </summary>
        public ImageModuleStub()
        {
            // The roots and the default alt text start as empty strings rather than null, so each
            // of these keys carries a string value; the two alignment classes start as left and
            // right.
            this.root = String.Empty;
            this.linkedRoot = String.Empty;
            this.leftClass = "left";
            this.rightClass = "right";
            this.defaultAlt = String.Empty;
        }

        #endregion

        #region interface

        public string Root
        {
            get { return this.root; }
            set { this.root = value; }
        }

        public string LinkedRoot
        {
            get { return this.linkedRoot; }
            set { this.linkedRoot = value; }
        }

        public string LeftClass
        {
            get { return this.leftClass; }
            set { this.leftClass = value; }
        }

        public string RightClass
        {
            get { return this.rightClass; }
            set { this.rightClass = value; }
        }

        public string DefaultAlt
        {
            get { return this.defaultAlt; }
            set { this.defaultAlt = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class ImageDescriptionModuleStub
    {
        #region instance variables

        private string boxClass;

        private string leftClass;

        private string rightClass;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageDescriptionModuleStub"/> class.
        /// </summary>
        public ImageDescriptionModuleStub()
        {
            // boxClass starts empty, and the alignment classes use the same left and right
            // defaults as ImageModuleStub; these values are sent under the imageDescModule prefix.
            this.boxClass = String.Empty;
            this.leftClass = "left";
            this.rightClass = "right";
        }

        #endregion

        #region interface

        public string BoxClass
        {
            get { return this.boxClass; }
            set { this.boxClass = value; }
        }

        public string LeftClass
        {
            get { return this.leftClass; }
            set { this.leftClass = value; }
        }

        public string RightClass
        {
            get { return this.rightClass; }
            set { this.rightClass = value; }
        }

        #endregion

    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class LinkModuleStub
    {
        #region instance variables

        private bool allowedLink;

        private bool allowedEmail;

        private bool allowedUrl;

        private bool allowedQuickLink;

        private bool allowedReferences;

        private string root;

        private string emailOnClick;

        private string imageOnClick;

        private string popupOnClick;

        private bool forceNoFollow;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkModuleStub"/> class.
        /// </summary>
        public LinkModuleStub()
        {
            // Every link kind starts enabled and forceNoFollow starts off; the root and the three
            // click strings start empty rather than null.
            this.allowedLink = true;
            this.allowedEmail = true;
            this.allowedUrl = true;
            this.allowedQuickLink = true;
            this.allowedReferences = true;
            this.root = String.Empty;
            this.emailOnClick = String.Empty;
            this.imageOnClick = String.Empty;
            this.popupOnClick = String.Empty;
            this.forceNoFollow = false;
        }

        #endregion

        #region interface

        public bool AllowedLink
        {
            get { return this.allowedLink; }
            set { this.allowedLink = value; }
        }

        public bool AllowedEmail
        {
            get { return this.allowedEmail; }
            set { this.allowedEmail = value; }
        }

        public bool AllowedUrl
        {
            get { return this.allowedUrl; }
            set { this.allowedUrl = value; }
        }

        public bool AllowedQuickLink
        {
            get { return this.allowedQuickLink; }
            set { this.allowedQuickLink = value; }
        }

        public bool AllowedReferences
        {
            get { return this.allowedReferences; }
            set { this.allowedReferences = value; }
        }

        public string Root
        {
            get { return this.root; }
            set { this.root = value; }
        }

        public string EmailOnClick
        {
            get { return this.emailOnClick; }
            set { this.emailOnClick = value; }
        }

        public string ImageOnClick
        {
            get { return this.imageOnClick; }
            set { this.imageOnClick = value; }
        }

        public string PopupOnClick
        {
            get { return this.popupOnClick; }
            set { this.popupOnClick = value; }
        }

        public bool ForceNoFollow
        {
            get { return this.forceNoFollow; }
            set { this.forceNoFollow = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class SmiliesModuleStub
    {
        #region instance variables

        /// <summary>
        /// Never assigned in the constructor, so smilies start disabled, unlike the allowed flags
        /// of the block, heading, link and quote modules, which all start true.
        /// </summary>
        private bool allowed;

        private string root;

        /// <summary>
        /// Sent under the key smiliesModule.class.
        /// </summary>
        private string cssClass;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmiliesModuleStub"/> class.
        /// </summary>
        public SmiliesModuleStub()
        {
            this.root = String.Empty;
            this.cssClass = String.Empty;
        }

        #endregion

        #region interface

        public bool Allowed
        {
            get { return this.allowed; }
            set { this.allowed = value; }
        }

        public string Root
        {
            get { return this.root; }
            set { this.root = value; }
        }

        public string CssClass
        {
            get { return this.cssClass; }
            set { this.cssClass = value; }
        }

        #endregion
    }

    /// <summary>
    /// http://texy.info/en/configuration
    /// </summary>
    public class QuoteModuleStub
    {
        #region instance variables

        private bool allowedLine;

        private bool allowedBlock;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QuoteModuleStub"/> class.
        /// </summary>
        public QuoteModuleStub()
        {
            // Both quote forms start enabled and are sent as quoteModule.allowed.line and
            // quoteModule.allowed.block.
            this.allowedBlock = true;
            this.allowedLine = true;
        }

        #endregion

        #region interface

        public bool AllowedLine
        {
            get { return this.allowedLine; }
            set { this.allowedLine = value; }
        }

        public bool AllowedBlock
        {
            get { return this.allowedBlock; }
            set { this.allowedBlock = value; }
        }

        #endregion
    }

    /// <summary>
    /// Convience class for configuration.
    /// 
    /// http://texy.info/en/configuration
    /// </summary>
    public class ConfigurationStub
    {
        #region instance variables

        /// <summary>
        /// safeMode, singleLine and the three allow flags are not set in the constructor, so they
        /// all start as false.
        /// </summary>
        private bool safeMode;                        

        private bool singleLine;                        

        /// <summary>
        /// Sent as allowedClasses only while AllowedClasses is empty. Once the list has an entry,
        /// the list takes this flag's place in the request. For example, AllowClasses true with the
        /// list holding "note" sends [note], and the true is never sent.
        /// </summary>
        private bool allowClasses;

        /// <summary>
        /// Follows the same rule as allowClasses, checked against allowedStyles and sent under the
        /// allowedStyles key.
        /// </summary>
        private bool allowStyles;                        

        /// <summary>
        /// Follows the same rule against allowedTags, except that a non-empty list is sent as a
        /// struct keyed by tag name instead of an array.
        /// </summary>
        private bool allowTags;

        /// <summary>
        /// These lists are exposed without setters and created once in the constructor. Their Count
        /// decides between flag and list, so clearing a list brings its flag back into effect.
        /// </summary>
        private List<string> allowedClasses;

        private List<string> allowedStyles;

        private List<Tag> allowedTags;

        /// <summary>
        /// Both this and mergeLines start true, so they are sent as true unless a caller turns them
        /// off.
        /// </summary>
        private bool obfuscateEmail;            

        private bool mergeLines;

        /// <summary>
        /// The module objects are created in the constructor but can be replaced through their
        /// setters. GetConfigurationStruct reads members of every one of them, so none may be null
        /// when ToXhtml(true) runs.
        /// </summary>
        private BlockModuleStub blockModule;

        private FormatterModuleStub formatterModule;

        private HeadingModuleStub headingModule;

        private ImageModuleStub imageModule;

        private ImageDescriptionModuleStub imageDescriptionModule;

        private LinkModuleStub linkModule;

        private SmiliesModuleStub smiliesModule;

        private QuoteModuleStub quoteModule; 

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationStub"/> class.
        /// </summary>
        public ConfigurationStub()
        {
            this.allowedClasses = new List<string>();
            this.allowedStyles = new List<string>();
            this.allowedTags = new List<Tag>();
            this.obfuscateEmail = true;
            this.mergeLines = true;
            // Each module gets a fresh instance here, so two ConfigurationStubs share module state
            // only if a caller assigns the same object to both through a setter.
            this.blockModule = new BlockModuleStub();          
            this.formatterModule = new FormatterModuleStub();
            this.headingModule = new HeadingModuleStub();
            this.imageModule = new ImageModuleStub();
            this.imageDescriptionModule = new ImageDescriptionModuleStub();
            this.linkModule = new LinkModuleStub();
            this.smiliesModule = new SmiliesModuleStub();
            this.quoteModule = new QuoteModuleStub();
        }

        #endregion

        #region interface

        public bool SafeMode
        {
            get { return this.safeMode; }
            set { this.safeMode = value; }
        }

        public bool SingleLine
        {
            get { return this.singleLine; }
            set { this.singleLine = value; }
        }

        public bool AllowClasses
        {
            get { return this.allowClasses; }
            set { this.allowClasses = value; }
        }

        public bool AllowStyles
        {
            get { return this.allowStyles; }
            set { this.allowStyles = value; }
        }

        public bool AllowTags
        {
            get { return this.allowTags; }
            set { this.allowTags = value; }
        }

        public List<string> AllowedClasses
        {
            get { return this.allowedClasses; }
        }

        public List<string> AllowedStyles
        {
            get { return this.allowedStyles; }
        }

        /// <summary>
        /// Each entry becomes one member of the allowedTags struct, keyed by Tag.Name, and only
        /// while the list is non-empty.
        /// </summary>
        public List<Tag> AllowedTags
        {
            get { return this.allowedTags; }
        }

        public bool ObfuscateEmail
        {
            get { return this.obfuscateEmail; }
            set { this.obfuscateEmail = value; }
        }

        public bool MergeLines
        {
            get { return this.mergeLines; }
            set { this.mergeLines = value; }
        }

        public BlockModuleStub BlockModule
        {
            get { return this.blockModule; }
            set { this.blockModule = value; }
        }

        public FormatterModuleStub FormatterModule
        {
            get { return this.formatterModule; }
            set { this.formatterModule = value; }
        }

        public HeadingModuleStub HeadingModule
        {
            get { return this.headingModule; }
            set { this.headingModule = value; }
        }

        public ImageModuleStub ImageModule
        {
            get { return this.imageModule; }
            set { this.imageModule = value; }
        }

        public ImageDescriptionModuleStub ImageDescriptionModule
        {
            get { return this.imageDescriptionModule; }
            set { this.imageDescriptionModule = value; }
        }

        public LinkModuleStub LinkModule
        {
            get { return this.linkModule; }
            set { this.linkModule = value; }
        }

        public SmiliesModuleStub SmiliesModule
        {
            get { return this.smiliesModule; }
            set { this.smiliesModule = value; }
        }

        public QuoteModuleStub QuoteModule
        {
            get { return this.quoteModule; }
            set { this.quoteModule = value; }
        } 

        #endregion
    }
}
