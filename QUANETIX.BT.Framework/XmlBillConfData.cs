/*
 * Maps a configuration document for XmlSerializer and adds two plain result holders. StageInfo and
 * Configuration both bind to a root element named Configuration, so one file can be read as
 * either. StageInfo also reads authType and collects every Attachments child into its list, while
 * Configuration maps a single Attachments child and ignores authType on read. ConfData groups file
 * paths with a loaded Configuration, and SignatureInfo carries a result code, a message, a file
 * path and a list of VerifyInfo.
 */
using QUANETIX.BT.Common;
using System;
using System.Collections.Generic;

namespace QUANETIX.BT.Framework
{
    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Configuration")]
    public class StageInfo
    {
        [System.Xml.Serialization.XmlAttributeAttribute("version")]
        public string Version;

        [System.Xml.Serialization.XmlAttributeAttribute("addversion")]
        public string AddVersion;

        [System.Xml.Serialization.XmlAttributeAttribute("prjguid")]
        public string PrjGuid;

        [System.Xml.Serialization.XmlAttributeAttribute("madeType")]
        public string MadeType;

        [System.Xml.Serialization.XmlAttributeAttribute("authType")]
        public string AuthType;

        /// <summary>
        /// Summarys starts as a new object here and in Configuration, so a document without that
        /// element still leaves the member non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Summarys")]
        public Summarys Summarys { get; set; } = new Summarys();

        [System.Xml.Serialization.XmlElementAttribute("Attachments")]
        public List<Attachments> AttachmentsList { get; set; } = new List<Attachments>();
    }

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Configuration")]
    public class Configuration
    {
        [System.Xml.Serialization.XmlAttributeAttribute("version")]
        public string Version;

        [System.Xml.Serialization.XmlAttributeAttribute("addversion")]
        public string AddVersion;

        [System.Xml.Serialization.XmlAttributeAttribute("prjguid")]
        public string PrjGuid;

        [System.Xml.Serialization.XmlAttributeAttribute("madeType")]
        public string MadeType;

        [System.Xml.Serialization.XmlElementAttribute("Summarys")]
        public Summarys Summarys { get; set; } = new Summarys();

        [System.Xml.Serialization.XmlElementAttribute("Attachments")]
        public Attachments Attachments { get; set; } = new Attachments();
    }

    public class ConfData
    {
        public string FilePath { get; set; }

        public string ConfigurationFilePath { get; set; }
        public string PbbfFilePath;
        public Configuration Configuration { get; set; }
        public FileDirectorys PbbfEntity;
    }

    public class SignatureInfo
    {
        public int ResCode { get; set; }
        public string ResString { get; set; }
        public string filePath { get; set; }
        public List<VerifyInfo> listVerify { get; set; }
    }
}
