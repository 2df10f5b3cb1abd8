using System;
using System.Text;
using System.Text.RegularExpressions;

using CookComputing.XmlRpc;

namespace DaldaRio.Gryphoon.TexyRpc
{
    /// <summary>
    /// XML-RPC wrapper for http://texy.info (http://xmlrpc.texy.info)
    /// </summary>
    public class Texy
    {
        #region instance variables

        /// <summary>
        /// The configuration for this instance.
        /// </summary>
        private ConfigurationStub m_configuration;

        /// <summary>
        /// The interface to the remote texy service.
        /// </summary>
        private ITexyConverter m_texy;

        /// <summary>
        /// The text to convert.
        /// </summary>
        private string m_text;

        /// <summary>
        /// The version of texy.
        /// </summary>
        private string m_version;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Texy"/> class.
        /// </summary>
        public Texy()
        {
            this.m_texy = (ITexyConverter)XmlRpcProxyGen.Create(typeof(ITexyConverter));
            this.m_text = String.Empty;
            this.m_version = String.Empty;
            this.m_configuration = new ConfigurationStub();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Texy"/> class.
        /// </summary>
        /// <param name="text">The text to convert.</param>
        public Texy(string text)
        {
            this.m_texy = (ITexyConverter)XmlRpcProxyGen.Create(typeof(ITexyConverter));
            this.m_text = text;
            this.m_version = String.Empty;
            this.m_configuration = new ConfigurationStub();
        }

        #endregion

        #region interface

        /// <summary>
        /// Configuration for this instance.
        /// </summary>
        public ConfigurationStub Configuration
        {
            get { return this.m_configuration; }
        }

        /// <summary>
        /// The text to convert.
        /// </summary>
        public string Text
        {
            get { return this.m_text; }
            set { this.m_text = value; }
        }

        /// <summary>
        /// The version of http://texy.info
        /// </summary>
        public string Version
        {
            get
            {
                if (String.IsNullOrEmpty(this.m_version))
                {
                    this.m_version = this.m_texy.Version();
                }
                return this.m_version;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return StripTags(this.ToXhtml());
        }

        /// <summary>
        /// Render textvalue as xhtml.
        /// </summary>
        public string ToXhtml()
        {
            return ToXhtml(false);
        }

        /// <summary>
        /// Render textvalue as xhtml.
        /// </summary>
        /// <param name="config">Send configuration.</param>
        public string ToXhtml(bool config)
        {
            string text = this.m_text;

            if (String.IsNullOrEmpty(text))
            {
                return String.Empty;
            }

            XmlRpcStruct configuration = config ? this.GetConfigurationStruct() : new XmlRpcStruct();

            byte[] textBytes = System.Text.Encoding.UTF8.GetBytes(text);
            textBytes = this.m_texy.ToXhtml(textBytes, configuration);
            text = System.Text.Encoding.UTF8.GetString(textBytes);

            return text;
        }

        #endregion

        #region support methods

        /// <summary>
        /// Strip out all possible HTML tags.
        /// </summary>
        /// <param name="text">The text with  possible HTML tags.</param>
        /// <returns>The text without any HTML tags.</returns>
        private string StripTags(string text)
        {
            Regex re = new Regex("<[^>]+>");
            return re.Replace(text, String.Empty);
        }

        /// <summary>
        /// Returns the configuration stub as an XmlRpc struct.
        /// </summary>
        private XmlRpcStruct GetConfigurationStruct()
        {
            XmlRpcStruct configuration = new XmlRpcStruct();
            configuration.Add("safeMode", m_configuration.SafeMode);
            configuration.Add("singleLine", m_configuration.SingleLine);


            // If nothing listed as allowed send the allow flag else send an array.
            if (m_configuration.AllowedClasses.Count == 0)
            {
                configuration.Add("allowedClasses", m_configuration.AllowClasses);
            }
            else
            {
                configuration.Add("allowedClasses", m_configuration.AllowedClasses.ToArray());
            }

            // If nothing listed as allowed send the allow flag else send an array.
            if (m_configuration.AllowedStyles.Count == 0)
            {
                configuration.Add("allowedStyles", m_configuration.AllowStyles);
            }
            else
            {
                configuration.Add("allowedStyles", m_configuration.AllowedStyles.ToArray());
            }

            // If nothing listed as allowed send the allow flag else send a struct of tags.
            if (m_configuration.AllowedTags.Count == 0)
            {
                configuration.Add("allowedTags", m_configuration.AllowTags);
            }
            else
            {
                XmlRpcStruct tags = new XmlRpcStruct();
                foreach (Tag item in m_configuration.AllowedTags)
                {
                    if (item.Attributes.Count > 0)
                    {
                        tags.Add(item.Name, item.Attributes.ToArray());
                    }
                    else
                    {
                        tags.Add(item.Name, true);
                    }
                }

                configuration.Add("allowedTags", tags);
            }

            configuration.Add("obfuscateEmail", m_configuration.ObfuscateEmail);
            configuration.Add("mergeLines", m_configuration.MergeLines);
            configuration.Add("blockModule.allowed.pre", m_configuration.BlockModule.AllowedPre);
            configuration.Add("blockModule.allowed.text", m_configuration.BlockModule.AllowedText);
            configuration.Add("blockModule.allowed.html", m_configuration.BlockModule.AllowedHtml);
            configuration.Add("formatterModule.lineWrap", m_configuration.FormatterModule.LineWrap);
            configuration.Add("formatterModule.indent", m_configuration.FormatterModule.Indent);
            configuration.Add("headingModule.allowed.surrounded", m_configuration.HeadingModule.AllowedSurrounded);
            configuration.Add("headingModule.allowed.underlined", m_configuration.HeadingModule.AllowedUnderlined);
            configuration.Add("headingModule.top", m_configuration.HeadingModule.Top);
            configuration.Add("headingModule.balancing", m_configuration.HeadingModule.Balancing);
            configuration.Add("imageModule.root", m_configuration.ImageModule.Root);
            configuration.Add("imageModule.linkedRoot", m_configuration.ImageModule.LinkedRoot);
            configuration.Add("imageModule.leftClass", m_configuration.ImageModule.LeftClass);
            configuration.Add("imageModule.rightClass", m_configuration.ImageModule.RightClass);
            configuration.Add("imageModule.defaultAlt", m_configuration.ImageModule.DefaultAlt);
            configuration.Add("imageDescModule.boxClass", m_configuration.ImageDescriptionModule.BoxClass);
            configuration.Add("imageDescModule.leftClass", m_configuration.ImageDescriptionModule.LeftClass);
            configuration.Add("imageDescModule.rightClass", m_configuration.ImageDescriptionModule.RightClass);
            configuration.Add("linkModule.allowed.link", m_configuration.LinkModule.AllowedLink);
            configuration.Add("linkModule.allowed.email", m_configuration.LinkModule.AllowedEmail);
            configuration.Add("linkModule.allowed.url", m_configuration.LinkModule.AllowedUrl);
            configuration.Add("linkModule.allowed.quickLink", m_configuration.LinkModule.AllowedQuickLink);
            configuration.Add("linkModule.allowed.references", m_configuration.LinkModule.AllowedReferences);
            configuration.Add("linkModule.root", m_configuration.LinkModule.Root);
            configuration.Add("linkModule.emailOnClick", m_configuration.LinkModule.EmailOnClick);
            configuration.Add("linkModule.imageOnClick", m_configuration.LinkModule.ImageOnClick);
            configuration.Add("linkModule.popupOnClick", m_configuration.LinkModule.PopupOnClick);
            configuration.Add("linkModule.forceNoFollow", m_configuration.LinkModule.ForceNoFollow);
            configuration.Add("smiliesModule.allowed", m_configuration.SmiliesModule.Allowed);
            configuration.Add("smiliesModule.root", m_configuration.SmiliesModule.Root);
            configuration.Add("smiliesModule.class", m_configuration.SmiliesModule.CssClass);
            configuration.Add("quoteModule.allowed.line", m_configuration.QuoteModule.AllowedLine);
            configuration.Add("quoteModule.allowed.block", m_configuration.QuoteModule.AllowedBlock);

            return configuration;
        }

        #endregion

    }
}
