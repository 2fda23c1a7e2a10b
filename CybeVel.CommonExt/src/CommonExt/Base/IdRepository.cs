using System;
using System.Collections.Generic;

namespace CybeVel.CommonExt.Base {
    /// <summary>
    /// IdRepository declares no instance members, so every value is reached through the type name
    /// and an instance would carry nothing. With no static constructor, the runtime may run the
    /// static initializers at any point before the first static field is read. It runs them in
    /// declaration order, so an initializer that reads another static field of this class sees that
    /// field's default value unless the field is declared earlier.
    /// </summary>
    public class IdRepository	{
/// <summary>
/// A closed set of column-group identifiers. The constructor has no access modifier and is
/// therefore private, so the three static properties create the only instances there will ever be,
/// and a parameter typed METACOLUMNGROUP can receive only one of them or null. Equals and
/// GetHashCode are not overridden, so comparison is by reference, which works because each property
/// hands out one shared object. The nested class has its own static initialization, so reading
/// METACOLUMNGROUP.VALUE does not run the IdRepository field initializers, and the reverse holds
/// too.
/// </summary>
public class METACOLUMNGROUP
        {
            /// <summary>
            /// Private to METACOLUMNGROUP, and C# does not let the enclosing IdRepository reach a
            /// nested type's private members either, so a new group can only be added as another
            /// static property inside this class.
            /// </summary>
            METACOLUMNGROUP(Guid id) => this.ID = id;
            /// <summary>
            /// Get-only auto-property assigned once by the constructor, so a group's Guid never
            /// changes after the instance is created.
            /// </summary>
            public Guid ID { get; }
            /// <summary>
            /// Guid.ToString() with no argument uses the D format: 32 lower-case hex digits grouped
            /// 8-4-4-4-12 with hyphens and no braces. VALUE.ToString() therefore returns exactly
            /// the literal passed to Guid.Parse on the next line, since that literal is already in
            /// this form, and ordinal string equality against text produced the same way holds.
            /// </summary>
            public override string ToString() => ID.ToString();
            /// <summary>
            /// Initialized once when METACOLUMNGROUP is first used, and every later read returns
            /// the same object. Its ID is the same Guid as METALIST_METACOLUMNGROUPE_VALUE, so
            /// VALUE.ID == IdRepository.METALIST_METACOLUMNGROUPE_VALUE is true. Guid.Parse throws
            /// FormatException on a malformed literal, and from a static initializer that surfaces
            /// as TypeInitializationException on first use of the class.
            /// </summary>
            public static METACOLUMNGROUP VALUE { get; } = new METACOLUMNGROUP(Guid.Parse("915de140-b5f1-4a5d-8c6a-f4b2473782b2"));
            /// <summary>
            /// Same pattern as VALUE. Its ID equals METALIST_METACOLUMNGROUPE_PARAMETER, so editing
            /// one literal without the other breaks that equality.
            /// </summary>
            public static METACOLUMNGROUP PARAMETER { get; } = new METACOLUMNGROUP(Guid.Parse("6404f396-8f19-4dcf-b8b6-192935ac96ea"));
            /// <summary>
            /// Built from Guid.Empty rather than a parsed literal, so ALL.ID equals default(Guid).
            /// A check on ID alone cannot tell ALL from a Guid that was never assigned, while a
            /// reference check against METACOLUMNGROUP.ALL can.
            /// </summary>
            public static METACOLUMNGROUP ALL { get; } = new METACOLUMNGROUP(Guid.Empty);
        }

        /// <summary>
        /// Backed by int with explicit values starting at 1. The default of this enum is therefore
        /// 0, which matches no named member: Enum.IsDefined returns false for it and ToString
        /// prints "0". A cast from any int compiles and yields an unnamed value when it falls
        /// outside 1 to 4, so a number read from elsewhere needs a range check before it is treated
        /// as one of these members.
        /// </summary>
        public enum META_METAAPPLICATIONOPTIONS_SPECGET_Enum
        {
            /// <summary>
            /// Each member sets its number explicitly, so reordering these lines keeps every value.
            /// A member appended without a number would take 5, one above Read_latest_Activated.
            /// </summary>
            Read_Root = 1,
            Read_Root_Test_Activated = 2,
            Read_Latest = 3,
            Read_latest_Activated = 4
        }

        /// <summary>
        /// Unlike the readonly fields around it, this value can change at run time. The setter
        /// writes the private static backing field declared further down, and every later reader
        /// anywhere in the process sees the new value. Its starting value is the same Guid as
        /// META_METAAPPLICATIONOPTIONS_DEFAULTSESSIONSITE; the literals differ only in letter case,
        /// which Guid parsing ignores. The accessor reads the field only when called, which is
        /// after type initialization, so its position above the field's declaration does not
        /// matter.
        /// </summary>
        public static Guid META_METAAPPLICATIONOPTIONS_SESSIONSITE { get { return _META_METAAPPLICATIONOPTIONS_SESSIONSITE; } set { _META_METAAPPLICATIONOPTIONS_SESSIONSITE = value; } }

        /// <summary>
        /// Start of the options identifiers. They are static readonly because C# allows const only
        /// for built-in numeric, bool, char, string and enum types, not Guid. readonly forbids
        /// reassignment after type initialization, and since Guid is a struct the stored value
        /// cannot be altered through the field either. new Guid(string) accepts the hyphenated form
        /// in either letter case and yields equal values for both, which is why several upper-case
        /// literals here compare equal to lower-case ones later in the class. Two members of this
        /// family sit outside this block: the settable SESSIONSITE property and the DESCRIPTION
        /// field.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_ACTIVITYGENERATIONSEQUENCE = new Guid("4D60B729-4B5B-4E69-9861-475E30B80DBD");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_ALLOWSTOCKNEGATIVEQTY = new Guid("00F07963-31E8-42BE-8120-0ABAEE831D8D");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_APPLICATIONTITLE = new Guid("86557DFE-02BA-45DE-B5FC-5151C50C3F76");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_APPLICATIONVERSION = new Guid("1B8D9D47-B510-41FB-BB46-ED7AF361C408");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_AUTOMATICSYSRECUPD = new Guid("3BD6F39D-57F6-426E-B3A2-660EAD6ECB02");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_AUTOPROCESSINVBATCH = new Guid("0E395D13-BC22-4502-8D4F-2FA5D3E47F95");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_BASIC_AUTHENTICATION_USER = new Guid("560CEC51-4BC2-4F61-825A-611EBE8046B0");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_BOM_IMACTIVATED = new Guid("96B4B02E-58EF-419F-A67F-43F81C71B0BA");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_BUSINESSDATAEXPORTPATH = new Guid("158E0DFF-429D-43BC-9EC8-BD1B9AF22AC5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_CHECKFORUPDATE = new Guid("446313A1-130C-4244-8354-99977DEA3F9D");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_CLIENTPLSDK = new Guid("02A51A03-4CBE-4437-AC8F-AF689A49A0F5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_CLIENTWINSDK = new Guid("F232489D-B525-48F7-9FD3-6A241283CC71");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_CREATELOTACTIVITY = new Guid("603CAD1F-2AE9-44BB-848B-B43936D0A76E");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_CREATELOTSAMPLESHEET = new Guid("1B26461F-B41C-4EE3-BECD-D5F914F422BF");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DECIMALSEPARATOR = new Guid("EF0917F0-CF05-4DAD-9D15-B2F8DB9BF41A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DEFAULTPLSDK = new Guid("9AD1F8A9-7F30-4C7E-8F11-FFA14037DAA7");
        /// <summary>
        /// Same Guid as the starting value of the settable META_METAAPPLICATIONOPTIONS_SESSIONSITE
        /// property, with the literals differing only in case. The two compare equal until that
        /// property's setter stores another value.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DEFAULTSESSIONSITE = new Guid("C217AA50-9E44-49FB-AD43-749AC9E84064");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY = new Guid("2A0F7D14-169B-4DFF-B73E-5D59B0D8EE90");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DEFAULTWINSDK = new Guid("60D096B6-BEE5-4280-89F4-ECC0132B52D7");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DFLT_TRANSTATUSID = new Guid("BF005A68-885F-4D79-9483-51E13090527B");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DISPLAYGRID = new Guid("E1165925-27B1-43EB-8722-D6E483F1CB94");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_EMPLOYEEGENERATIONSEQUENCE = new Guid("E24D6FE0-D074-4E5F-9884-25A666C21D37");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_ENTRYFORMGENERATIONSEQUENCECODE = new Guid("94B57748-9471-473A-A02E-37D749A68C31");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_EQUIPMENTGENERATIONSEQUENCE = new Guid("6B7AD2B4-ECFF-43D2-BFAF-90D4491C1862");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_EXPEDITIONTEMPLATELOCATION = new Guid("657CBB34-7DD7-4370-9A15-27D3A7F9B6B6");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_EXTERNAL_WEBSERVICE_ENABLED = new Guid("EC923A24-6BD5-40C7-A1A1-50E3536A3DF3");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_EXTERNAL_WSVC_EXPRESS = new Guid("2C950064-AB2C-42DE-972C-1D3390DEAFE8");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_FORCEDELETESECURITYFILE = new Guid("0B4DE1BF-B3F9-4EB0-B6A5-2EEF7BB6134A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_GENERATE_PRODORDER_STARTTIME = new Guid("FF3C42AD-F4BD-4870-B89C-0C33D0095F51");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_GENPROJECTCODE = new Guid("42916C54-24A6-4CCE-AFFA-F4CC9EFD3993");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_IMPORTEXPORTGENERATIONSEQUENCECODE = new Guid("A34DEE70-5015-4A86-84B4-F0D809B86D42");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_INCIDENT_RECIPIENTS = new Guid("482061BF-0B59-4467-8ABA-15DB665AAD14");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_INV_RECIPIENTS = new Guid("EE35A859-C694-4FA4-8472-1312E67F0452");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_INVCOUNTSHEETGENERATIONSEQUENCECODE = new Guid("23B39865-405D-4C69-B13D-46F077242605");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_INVOICEGENERATIONSEQUENCE = new Guid("A467282A-831A-4EE2-9F1C-97397A92ECE2");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_LANGUAGE = new Guid("C7AB4C71-3F5C-4ADD-AD65-E6FC4A7D07C5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_LDAYFISCAL = new Guid("FD2DEC49-6BDC-4A92-98D1-F357292272B7");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_LOCALIZEDBY = new Guid("A8135F77-467D-40ED-AE83-906074CEB302");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_LOTGENERATIONSEQUENCE = new Guid("E6CBCD9C-F718-415A-A48E-9619E5A5D333");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_METADATACONN = new Guid("76D3E59C-8292-417F-B6AC-2CEE87DD3C7C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_METADATAEXPORTPATH = new Guid("4E89E4BC-3A03-48D9-8502-52CF91B26693");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_MIXCALCULATIONTEMPLATELOCATION = new Guid("3995C6B7-7E64-4168-8ECD-23DF9ADE696B");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_MRPNOTIF_RECIPIENTS = new Guid("DD09E025-BA77-4CDD-B7B5-9212831C98D5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_MRPNOTIF_SIGNATURE = new Guid("23303BB3-9BA3-4016-B38D-46B557DDF8C4");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_MRPNOTIF_SOURCE = new Guid("40B82CC8-E111-47E3-B369-9A5BCB2E21BA");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_MRPNOTIF_XML = new Guid("8DD31D1B-074D-4310-BEEE-9CEA12A0BF5D");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_NONCONFORMITYSEQUENCE = new Guid("8CD651BE-4A39-4D32-B215-024FEC42DEAB");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_NOTIF_FROM_SUPPORT = new Guid("13375EBC-72CF-4F17-A60B-AB5A6D6E3948");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_NOTIF_TO_SUPPORT = new Guid("92EBFAC9-3D76-4949-B7B5-67015F45D5B2");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_ORDERGENERATIONSEQUENCE = new Guid("C3D1D39B-40AA-4491-B1B6-F56FE26F83C3");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_ORDERISSUEGENERATIONSEQUENCECODE = new Guid("5C320FF3-74DB-4CCD-9E45-E6D6F6B9585C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PAYMASTER_EMAIL = new Guid("A599AC0E-B7B3-4FCA-98FE-BFA09BD650BD");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PERSONGENERATIONSEQUENCE = new Guid("C97A844B-EC89-4683-A538-A17FDAD234EE");
        /// <summary>
        /// Holds the same Guid as META_METAAPPLICATIONOPTIONS_DESCRIPTION declared further down, so
        /// any comparison against one field also matches the other.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PRMALT = new Guid("8532B042-B604-40C3-97CC-7778E1148EBE");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PRODUCTGENERATIONSEQUENCE = new Guid("0818B07B-A3D6-4FE8-87B3-771CB8DDA081");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PRODUCTIONPLANGENERATIONSEQUENCE = new Guid("578D6DCF-022C-4C1F-AD81-A4EF0379B518");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PURCHASEORDERGENERATIONSEQUENCE = new Guid("B896FBC9-03C6-4EA1-879B-B5ECAC4314F5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_PURCHASEORDERTEMPLATE = new Guid("B0089751-7C4A-40FE-9F1E-4DD6BA868CDD");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_QTY_TOLERANCE = new Guid("22713E0A-D67E-463B-9333-34A67DF646ED");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_REPORTSERVICESQL = new Guid("F5E8F0F3-4BB0-4A2F-96FC-4C4C8DF64FD1");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_RESERVE = new Guid("C56D8EAB-D31C-441C-8354-2343CC98223A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_RPTPATH = new Guid("962D5613-FC05-4633-BB37-1E81E3006C55");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SALEORDERSTARTUPOPTION = new Guid("706C5204-0B72-48BD-BA93-BB0247260B60");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SALESORDERGENERATIONSEQUENCE = new Guid("EB2E8174-8E2F-4AFE-9D1C-3FF00E69D58B");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SALESORDERTEMPLATE = new Guid("F8B74F31-4915-4651-996E-4548795F4D69");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SECTIONGENERATIONSEQUENCE = new Guid("B286F16A-D4DD-4E77-A8E5-F31D58B600B1");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY = new Guid("21C40364-2E3D-4FFD-80C5-A96FD2A38AE6");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SITEGENERATIONSEQUENCE = new Guid("953A4524-CFF7-46FB-A70C-00ADDA7FD9A1");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPDEFAULTCREDENTIAL = new Guid("234C9E69-E4F0-420C-862D-E0A565D9323C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPDOMAIN = new Guid("94D4CAB6-1A77-431C-BFA3-20AEC7645571");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPPASSWORD = new Guid("10E9375C-1111-40AD-A96B-5C777D1CCE6C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPPORT = new Guid("6F5D9737-2CA2-4DE5-BB99-287104298375");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPSERVEUR = new Guid("801DACA5-25F0-441C-8FCA-0158357FB34D");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPSSL = new Guid("8E7D4B82-9FF9-48DB-8EF1-DDEC3394964E");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SMTPUSER = new Guid("8D0D5E49-37CE-4B00-B7D4-DA7A5ADA03D4");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SOCIETYGENERATIONSEQUENCE = new Guid("EBF8ACAF-9F71-49E0-9ECB-675248477EBF");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SOP_ROOT = new Guid("5066F0FB-6DA9-45A5-A73D-346D6E87744F");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SOPGENERATIONSEQUENCE = new Guid("D3B4AC64-3BD7-4C2E-AD70-08AC38DC0DDC");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SPECDEFAULTGROUP = new Guid("CE8ECC67-E0F7-4A54-A18B-20B583304E11");
        /// <summary>
        /// Shares its name stem with META_METAAPPLICATIONOPTIONS_SPECGET_Enum, but nothing in this
        /// class connects this field's Guid to that enum's numbers.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SPECGET = new Guid("846F99C3-53ED-46AB-B341-6E4CE227F36F");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SPECIFICATIONGENERATIONSEQUENCE = new Guid("33F43EBF-C442-4BCE-82E3-4F4772F2DA00");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SQLMETACOMMANDEXPORTTEMPLATE = new Guid("80964E12-B487-4CAC-9121-148068E2D408");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SQLMETASTRINGEXPORTTEMPLATE = new Guid("CAB77394-7120-4C68-A0F9-8084C51F63C5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SSRS_FSUREPORT_NAME = new Guid("867AB789-07C8-4FF2-9E67-FF025B223AA8");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SSRS_QUALITYREPORTS_PATH = new Guid("809350A8-0916-4710-B7C4-4E2180C02B19");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SSRS_QUALITYSHEETREPORT_NAME = new Guid("E5BF6FE9-7779-4DFA-8774-7D2E959B793D");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SSRS_REPORTSERVER_PATH = new Guid("D2B61C9F-C959-4083-92E2-CDA0659BDC0A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_STARTPAGEONSTARTUP = new Guid("A9C7F0BA-7599-4C3A-90F7-B3C389CCD75C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_STARTPAGEURL = new Guid("8116BC77-D50B-4725-A6D3-6AB7A874B27A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILACCOUNT = new Guid("8C5A967F-3822-4A26-8CCF-FCEA7AEB68AE");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILDOMAIN = new Guid("AB064F0F-BB25-4EAD-9061-A81DA08DCD9F");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILPWD = new Guid("91C9E802-1FB1-465C-A010-AE7CBEFA8F0F");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILSERVER = new Guid("0F3ED945-8F21-4C3F-9FFD-0097A9CE32E5");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILSERVERPORT = new Guid("F7FC016E-0BD0-47FD-BBCF-C6E84E03A348");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILSUPPORTFROM = new Guid("FD85F23A-3A8B-4181-9B04-7202A7018589");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_SYSMAILSUPPORTTO = new Guid("4850BB66-759F-4472-BFB3-063EE6B6E38F");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_THOUSANDSSEPARATOR = new Guid("9AB2FE1A-0122-4601-94E7-446E08D46B08");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_TIMESHEETTEMPLATE = new Guid("2277EBA4-2548-44F3-BF36-29D848F70EC9");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_TXTBACKFOCUS = new Guid("6D063C9D-479A-4BD8-8456-7531D72C0AFA");
        /// <summary>
        /// Equal to META_METAVALUE_UNLOCKKEY declared later. The two literals differ only in letter
        /// case, and Guid parsing ignores case, so == between the fields is true.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_UNLOCKKEY = new Guid("DBE0778E-F516-4815-AAA4-78C27DD4ACBD");
        /// <summary>
        /// Equal to META_METAVALUE_UNLOCKKEYCLASS for the same reason. The two pairs stay equal
        /// only while each literal is edited together with its partner.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_UNLOCKKEYCLASS = new Guid("5DFFA2DC-A844-4BC3-BFB1-84820B316F68");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_UPDATEURI = new Guid("1986154C-3744-4036-8C75-D86839047D06");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_USEIMACTIVATED = new Guid("3B588990-4254-40E5-9AD9-09CFDF211E8E");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_VALUE_CULTURE = new Guid("955695A3-D61E-47D6-8F6C-B284985FFF9C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_VOUCHERGENERATIONSEQUENCE = new Guid("FED33A4D-D286-4FB7-AFE1-698FEEF6D709");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_WEB_SERVICES_EMSSDK = new Guid("CC2BD012-9F2F-4CE3-9E42-AC1B021100FA");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_WEBSERVICEADDRESS = new Guid("73F1A320-F51E-4464-91D1-2E19CDB69146");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_WORKORDER_PRODLIST_DELAY = new Guid("97EFF731-730E-46B8-AD45-1627BD42FCEF");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_WORKORDERGENERATIONSEQUENCE = new Guid("91703C93-35C2-43DD-8890-1970BA24862C");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_ARCHIVE = new Guid("1C0A681D-21D4-4801-9D4A-37AF8325E52A");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_ERROR = new Guid("AA211D8A-567D-43FE-B3C7-2B888F45E6BB");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_ERROR_LOG = new Guid("FC59D362-567C-428B-B9A3-7C2526BAB3E6");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_IMPORT = new Guid("9C58C3F1-F21A-4B0E-9C49-BEEB29CD4E01");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_PROCESSED = new Guid("BA7AEA67-3E8E-4968-8492-D59F9ECA8F62");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_SALES_ARCHIVE = new Guid("EFC2EE75-94BD-41DC-96A2-CFFA9F92F1F9");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_SALES_ERROR = new Guid("DD8C7099-E0FB-4294-ADED-726140C77775");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_SALES_IMPORT = new Guid("00405C74-9ACB-412C-AA5A-3BD874182259");
        public static readonly Guid META_METAAPPLICATIONOPTIONS_XML_SALES_PROCESSED = new Guid("CEC41A3E-550F-4B3D-8DA3-CBBD11F64502");

        /// <summary>
        /// Plain strings rather than Guids. Because they are static readonly instead of const, they
        /// cannot appear in switch case labels, attribute arguments or default parameter values,
        /// which all need compile-time constants. String == compares content with ordinal,
        /// case-sensitive rules, so "allowcreate" does not equal ALLOWCREATE.
        /// </summary>
        public static readonly string ALLOWCREATE = "AllowCreate";
        public static readonly string ALLOWDELETE = "AllowDelete";
        public static readonly string ALLOWREAD = "AllowRead";
        public static readonly string ALLOWUPDATE = "AllowUpdate";

        /// <summary>
        /// One of three distinct values whose names mention the system-box administrator: this
        /// field, META_METAUSERGROUP_SYSTEMBOXADMIN and the "sql_SystemBoxAdmin" entry of
        /// SystemLicenses. No two of them are equal, so they are not interchangeable.
        /// </summary>
        public static readonly Guid USER_SQL_SYSTEMBOXADMIN = new Guid("735B55FF-039D-4EBA-B996-D99C92B021B9");

        /// <summary>
        /// The declaration spans three lines. C# ignores the line breaks, so this is an ordinary
        /// static readonly Guid named MQ_00384_bsp_SpecificationRevision_PL_Delete. The numbers
        /// inside these MQ_ names are not unique keys: the Activate and UnActivate fields both
        /// carry 00379 yet hold different Guids, so code has to select by field name.
        /// </summary>
        public static readonly

        Guid MQ_00384_bsp_SpecificationRevision_PL_Delete = new Guid("2deab6d9-945a-4d82-8d0b-bbbf5aebac27");
        public static readonly Guid MQ_00383_bsp_SpecificationRevision_EnableAttribute = new Guid("8b90fdcc-f298-4eb7-ab93-d1a87fb95ea0");
        public static readonly Guid MQ_00382_bsp_SpecificationRevision_EnableTest = new Guid("28ab5d26-63aa-4df1-9747-ae8da9c01e94");
        public static readonly Guid MQ_00381_bsp_SpecificationRevision_RemoveAll = new Guid("6c85e8c5-1aed-4156-ab85-0cae5c3a0888");
        public static readonly Guid MQ_00380_bsp_SpecificationRevision_Copy = new Guid("7a8c803b-e1f5-444f-98f4-d9b925b79b98");
        /// <summary>
        /// Shares the 00379 number with the next field, but the two Guids differ, so Activate and
        /// UnActivate never match each other at run time.
        /// </summary>
        public static readonly Guid MQ_00379_bsp_SpecificationRevision_Activate = new Guid("ef471d94-b6b0-4dfd-a0c2-fd3735e0164a");
        public static readonly Guid MQ_00379_bsp_SpecificationRevision_UnActivate = new Guid("bfeb7010-9473-41d8-8511-a861c5acb134");
        public static readonly Guid MQ_00371_bsp_SpecificationRevision_Create = new Guid("8c8e6c7d-7d5f-447a-850b-21f8b546cbd2");


        /// <summary>
        /// A second MQ_ group written with lower-case literals; letter case has no effect on the
        /// parsed values.
        /// </summary>
        public static readonly Guid MQ_00174_SpecificationList = new Guid("61e7d119-0550-46bc-8cb9-ad2a4bbd5632");
        /// <summary>
        /// The literal starts with a tab character. The Guid string constructor trims surrounding
        /// whitespace before parsing, so the result equals the Guid of the hex digits alone, and
        /// ToString returns them without the tab.
        /// </summary>
        public static readonly Guid MQ_00110_Specification = new Guid("	8108f4d4-9f12-4d3e-a23f-affeda2129a8");
        public static readonly Guid MQ_00028_SpecificationRevision = new Guid("1b6aecd3-31c4-4bf2-8949-28c962f74928");
        public static readonly Guid MQ_00029_SpecificationValue = new Guid("251135f8-bac1-4828-93d9-8c5c1799f264");
        public static readonly Guid MQ_00030_SpecificationAttribute = new Guid("b59b470e-85b0-42ea-9bc6-0e54e9d00e58");
        public static readonly Guid MQ_00031_SpecificationTestRevision = new Guid("a7688096-437a-48e6-9fd5-591e34a24ea6");


        /// <summary>
        /// ACT_ identifiers, eight lower-case literals, none equal to another or to any MQ_ value
        /// above.
        /// </summary>
        public static readonly Guid ACT_00074_SpecCreateNewRevision = new Guid("45ed5034-480a-4a6c-bc85-4d83ac98a96e");
        public static readonly Guid ACT_00080_SpecRemove = new Guid("bd06c54e-3206-4365-bc07-7a287ffc4fca");
        public static readonly Guid ACT_00082_SpecRemoveRevision = new Guid("fc7ca0a8-52ca-4920-8629-e546c274ff6d");
        public static readonly Guid ACT_00133_SpecCopyRevision = new Guid("329efa0d-7c9e-4a8c-bbc8-3d15d9b121fc");
        public static readonly Guid ACT_00134_SpecActivateSpecRevision = new Guid("6df127ea-6522-4e37-99d6-1c47673f5f90");
        public static readonly Guid ACT_00135_SpecEnableTest = new Guid("10364e56-3c7c-4589-a0ab-ca8eddf16983");
        public static readonly Guid ACT_00136_SpecTestRevise = new Guid("00e99816-dd91-4bb6-a3a3-c6d20eb0c4a2");
        public static readonly Guid ACT_00137_SpecTestLimit = new Guid("106e3af4-6f32-406d-80fb-240fc7c12993");


        /// <summary>
        /// Only Employee_Status_Actif carries a parsed value, and it is the same Guid as
        /// APP_EMPLOYEESTATUS_ACT further down. The eight fields after it are all Guid.Empty, so
        /// each equals the others and equals default(Guid). A comparison against one of them
        /// matches the rest as well.
        /// </summary>
        public static readonly Guid Employee_Status_Actif = new Guid("fc794719-20a7-42ad-9bbf-4edef7fdb656");
        public static readonly Guid Specification_Status_Actif = Guid.Empty;
        public static readonly Guid ItemMaster_Status_Actif = Guid.Empty;
        public static readonly Guid Product_Status_Actif = Guid.Empty;
        public static readonly Guid Site_Status_Actif = Guid.Empty;
        public static readonly Guid Society_Status_Actif = Guid.Empty;
        public static readonly Guid Equipment_Status_Actif = Guid.Empty;
        public static readonly Guid Document_Status_Actif = Guid.Empty;
        public static readonly Guid SOP_Status_Actif = Guid.Empty;


        public static readonly Guid LOV_Product = new Guid("bcc55efa-ebc5-11d3-957e-006008668dde");
        public static readonly Guid LOV_Lot = new Guid("f925977e-8d8e-4709-a200-f4f06d9c99c3");
        public static readonly Guid LOV_Units = new Guid("dfa8b900-2669-4172-8473-50968bd0a7a4");
        public static readonly Guid LOV_TranType = new Guid("570af401-ae62-40c5-9ab0-4944c9c6b7aa");
        public static readonly Guid LOV_SiteSection = new Guid("3e5bae6a-563d-4551-9f1a-6699d5b05527");
        public static readonly Guid LOV_LotStatus = new Guid("4168a930-3500-11d5-bd72-00504075edc2");

        public static readonly Guid LOV_SpecTest = new Guid("8153373a-e532-4c5e-a17f-7f07d298d388");
        public static readonly Guid LOV_SpecificationAll = new Guid("30c753eb-6557-46ab-ae6c-6752034a5ecf");

        public static readonly Guid LOV_WorkDistribution = new Guid("bb09ba8a-0b73-43b2-93c0-3b4013a74732");
        public static readonly Guid LOV_ActivityUrgency = new Guid("14b947f3-4d8f-4b2b-918b-3729b8a5476f");

        public static readonly Guid LOV_ParentQuery = new Guid("cd5d06be-15e8-431d-b5fb-dc0b2d5e9160");

        /// <summary>
        /// MetaLOVToolTip and MetaLOVCaptions use mixed case, unlike the upper-case names around
        /// them. C# names are case-sensitive, so references must match them exactly as written.
        /// </summary>
        public static readonly Guid MetaLOVToolTip = new Guid("8fa47c16-78e0-4919-9d95-ee47121aea84");
        public static readonly Guid MetaLOVCaptions = new Guid("bcc55f66-ebc5-11d3-957e-006008668dde");
        /// <summary>
        /// Equal to META_METAAPPLICATIONOPTIONS_UNLOCKKEY: the same digits in lower case. Editing
        /// one literal without the other would make comparisons that were equal start to fail.
        /// </summary>
        public static readonly Guid META_METAVALUE_UNLOCKKEY = new Guid("dbe0778e-f516-4815-aaa4-78c27dd4acbd");
        /// <summary>
        /// Equal to META_METAAPPLICATIONOPTIONS_UNLOCKKEYCLASS, again differing only in letter
        /// case.
        /// </summary>
        public static readonly Guid META_METAVALUE_UNLOCKKEYCLASS = new Guid("5dffa2dc-a844-4bc3-bfb1-84820b316f68");
        public static readonly Guid META_METAVALUE_DT_4F753094_67F1 = new Guid("94337661-62d5-4fed-af9b-df348676ffa9");
        public static readonly Guid META_METAVALUE_DT_9605_26AEF82FF808 = new Guid("f7b2fde0-23dc-493c-ac75-04e4799f16c9");
        public static readonly Guid META_METAVALUE_PLSDK = new Guid("4e291f62-dfa1-4861-8242-48c1905cbd74");

        /// <summary>
        /// META_METAQUERY_ACT holds the same Guid as METALIST_METACOMMANDSTATUS_ACT further down,
        /// so a value taken from either name matches the other.
        /// </summary>
        public static readonly Guid META_METAQUERY_ACT = new Guid("aef2629b-953c-4ca1-9634-942593c60a67");
        public static readonly Guid META_METAQUERY_DEP = new Guid("f5871a6a-50e2-45ef-af3d-bca584b9a1ca");
        public static readonly Guid META_METAQUERY_EXP = new Guid("f98e1a10-e73a-4a3e-bb74-f3b026a199a9");
        public static readonly Guid META_METAQUERY_SQLEX = new Guid("f44a5655-59c0-4aa9-9b2a-09668f8d98bc");
        /// <summary>
        /// Nine META_METASTRING_ identifiers. The CRTD_ and LUPD_ names each split into a _DT and a
        /// _UID field with separate Guids, so matching one field of a pair never matches its
        /// partner.
        /// </summary>
        public static readonly Guid META_METASTRING_CODE = new Guid("573af711-6466-4a85-8d16-ffb99169eb90");
        public static readonly Guid META_METASTRING_DESCRIPTION = new Guid("5336303e-f5fd-49b8-aea6-7181b867158a");
        public static readonly Guid META_METASTRING_DESCRIPTION_PRM = new Guid("36cc0d39-61e5-47ea-94c5-a8ac7e70d307");
        public static readonly Guid META_METASTRING_DESCRIPTION_ALT = new Guid("57545dee-a334-433e-9ff6-e70e3a8aa07d");
        public static readonly Guid META_METASTRING_INACTIVE = new Guid("99ffdba4-0152-425a-a731-6581d8e718db");
        public static readonly Guid META_METASTRING_CRTD_DT = new Guid("c65bb28b-0e52-4862-88fe-3c4530409afb");
        public static readonly Guid META_METASTRING_CRTD_UID = new Guid("ada6a66a-07f1-4caa-bf8c-8643af6011eb");
        public static readonly Guid META_METASTRING_LUPD_DT = new Guid("bc2fee96-e550-4008-ba1a-356f9c559389");
        public static readonly Guid META_METASTRING_LUPD_UID = new Guid("7e772153-68d8-47e2-982e-0b472664f2e0");
        /// <summary>
        /// Same Guid as METALAYOUTS_DEFAULT declared later. The two names are aliases and compare
        /// equal.
        /// </summary>
        public static readonly Guid META_METALAYOUT_DEFAULT = new Guid("bcc55f32-ebc5-11d3-957e-006008668dde");
        /// <summary>
        /// Repeats METACOLUMNGROUP.VALUE.ID as a plain Guid, so code holding only a Guid can
        /// compare without going through the wrapper type. The two literals must stay identical for
        /// that equality to hold.
        /// </summary>
        public static readonly Guid METALIST_METACOLUMNGROUPE_VALUE = new Guid("915de140-b5f1-4a5d-8c6a-f4b2473782b2");
        /// <summary>
        /// Repeats METACOLUMNGROUP.PARAMETER.ID in the same way.
        /// </summary>
        public static readonly Guid METALIST_METACOLUMNGROUPE_PARAMETER = new Guid("6404f396-8f19-4dcf-b8b6-192935ac96ea");
        /// <summary>
        /// Eleven METALIST_METACOMMANDCATEGORIE_ identifiers, PROCESSING through HIERARCHY. The
        /// EXPLORER and HIERARCHY entries hold different values from
        /// METALIST_METACOMMANDCLASS_EXPLORER and METALIST_METACOMMANDTYPE_HIERARCHY, so the same
        /// word in another family is a different Guid.
        /// </summary>
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_PROCESSING = new Guid("dc1e947f-13c6-49dd-9f8d-8e1aed36daa4");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_DISPLAY = new Guid("32220f86-16df-43bf-910b-01d6b2cc3ba2");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_CFDISPLAY = new Guid("a9cb69be-ca8e-423c-86f6-a31aed9ef12e");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_PIVOT = new Guid("3062aaf4-f21f-4123-99be-c43b5f0ac25a");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_LOV = new Guid("57aa82e0-7343-406e-afa9-067c547c8cad");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_CFLOV = new Guid("115f7d88-91d4-4180-9827-4263ae11b46b");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_LKP = new Guid("0f94457f-819b-4d9b-af49-960c0f57255e");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_EXPLORER = new Guid("d19aad93-df5c-46f2-afe2-effa7e2a693a");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_REPORT = new Guid("58123f6e-08e3-4029-94bb-8ea41f272268");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_AUDIT = new Guid("1d308b36-fb54-44d4-af61-fa46bb31f8b6");
        public static readonly Guid METALIST_METACOMMANDCATEGORIE_HIERARCHY = new Guid("e44da9aa-84a5-4761-bb0b-46ff8277c154");
        public static readonly Guid METALIST_MEATACOLUMNCLASS_INACTIVE = new Guid("09db6529-2033-4c20-bbf5-b3a9749e5d6f");
        public static readonly Guid METALIST_METACOMMANDGROUP_SYSTEM = new Guid("834e5862-7366-4f00-bd8d-bad1a75756bc");
        public static readonly Guid METALIST_METACOMMANDGROUP_APPLICATION = new Guid("217e3411-5eae-4a5c-8630-680b17df5730");
        public static readonly Guid METALIST_METACOMMANDSTATUS_EXP = new Guid("f5871a6a-50e2-45ef-af3d-bca584b9a1ca");
        public static readonly Guid METALIST_METACOMMANDSTATUS_DEP = new Guid("f98e1a10-e73a-4a3e-bb74-f3b026a199a9");
        /// <summary>
        /// Same Guid as META_METAQUERY_ACT.
        /// </summary>
        public static readonly Guid METALIST_METACOMMANDSTATUS_ACT = new Guid("aef2629b-953c-4ca1-9634-942593c60a67");
        public static readonly Guid METALIST_METACONTROLSTATUS_EXP = new Guid("2b4deca6-19f7-471f-89ac-d6a5f8ba382d");
        public static readonly Guid METALIST_METACONTROLSTATUS_DEP = new Guid("f858bcc6-0575-4130-af2e-f2f31972d89d");
        public static readonly Guid METALIST_METACONTROLSTATUSS_ACT = new Guid("2b4deca6-19f7-471f-89ac-d6a5f8ba382d");
        /// <summary>
        /// Four METALIST_METACOMMANDTYPE_ values, TEXT, SELECT, SP and HIERARCHY, each a distinct
        /// Guid.
        /// </summary>
        public static readonly Guid METALIST_METACOMMANDTYPE_TEXT = new Guid("31294821-c61e-4adb-a129-0d47720c844c");
        public static readonly Guid METALIST_METACOMMANDTYPE_SELECT = new Guid("bd232aa0-7818-4028-9648-5b29aadabff2");
        public static readonly Guid METALIST_METACOMMANDTYPE_SP = new Guid("8a6e0e00-f8c6-4b23-b75d-d4352242dc43");
        public static readonly Guid METALIST_METACOMMANDTYPE_HIERARCHY = new Guid("e3c426eb-86d3-4db1-86af-8df796d10b7c");
        /// <summary>
        /// METALIST_METACOMMANDCLASS_ values. CUD, UPDATE, DELETE and CREATE are four separate
        /// Guids, and no code here relates CUD to the other three, so a check for CUD matches none
        /// of them.
        /// </summary>
        public static readonly Guid METALIST_METACOMMANDCLASS_READ = new Guid("76bb3edb-023d-4054-8a93-a9d33c93bbae");
        public static readonly Guid METALIST_METACOMMANDCLASS_CUD = new Guid("8dda2a44-3884-4fdd-914c-9603ba53e6d6");
        public static readonly Guid METALIST_METACOMMANDCLASS_UPDATE = new Guid("9ebd357b-583a-4acc-b076-7dbe0e025160");
        public static readonly Guid METALIST_METACOMMANDCLASS_DELETE = new Guid("563e7ce3-2d1b-4e9d-a531-a306bb1b707e");
        public static readonly Guid METALIST_METACOMMANDCLASS_CREATE = new Guid("ac8b1dfb-980e-4e7c-a785-41c0bef70e03");
        public static readonly Guid METALIST_METACOMMANDCLASS_LIMITE = new Guid("0328d7f8-9b82-45f8-a2ec-dcaf13dee4ad");
        public static readonly Guid METALIST_METACOMMANDCLASS_REVISE = new Guid("947233e3-234f-4225-a309-ccd4fcd6e9a9");
        public static readonly Guid METALIST_METACOMMANDCLASS_EXPLORER = new Guid("b6ccf6a8-8e2c-4939-a66c-0bbc0088b579");
        /// <summary>
        /// Same Guid as APP_TRAN_RCPT declared later, so the two names are interchangeable in
        /// comparisons.
        /// </summary>
        public static readonly Guid LIST_TRAN_RCPT = new Guid("19fa7a5f-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid LIST_ROUTING_SCALING_PROP = new Guid("19fa7a5f-c0e0-11d4-bff0-0080c7423e27");
        /// <summary>
        /// Alias of META_METALAYOUT_DEFAULT, built from an identical literal.
        /// </summary>
        public static readonly Guid METALAYOUTS_DEFAULT = new Guid("bcc55f32-ebc5-11d3-957e-006008668dde");
        /// <summary>
        /// Backing store for the META_METAAPPLICATIONOPTIONS_SESSIONSITE property. It is private
        /// and not readonly, so that property is the only route outside this class to read or
        /// change it. Its initializer runs with the other static initializers, which finish before
        /// the property can first be called.
        /// </summary>
        private static Guid _META_METAAPPLICATIONOPTIONS_SESSIONSITE = new Guid("c217aa50-9e44-49fb-ad43-749ac9e84064");
        /// <summary>
        /// Equal to META_METAAPPLICATIONOPTIONS_PRMALT, so the two names reach one Guid.
        /// </summary>
        public static readonly Guid META_METAAPPLICATIONOPTIONS_DESCRIPTION = new Guid("8532B042-B604-40C3-97CC-7778E1148EBE");
        /// <summary>
        /// Three language identifiers with distinct values. The toSQLLanguage dictionary near the
        /// end maps culture strings to language names and does not use these Guids.
        /// </summary>
        public static readonly Guid META_METASTRING_LOCAL_ENGLISH = new Guid("B5FE2D64-7575-4FA8-B19B-D08CD8A11B6F");
        public static readonly Guid META_METASTRING_LOCAL_FRENCH = new Guid("CF261AE0-78DE-414F-8CC6-D3DCCCF6D85D");
        public static readonly Guid META_METASTRING_LOCAL_SPANISH = new Guid("D89C1410-A7A2-4E69-BEF5-F475BC9BCB62");
        /// <summary>
        /// Four METALIST_METACONTROLTYPE_ values, each distinct.
        /// </summary>
        public static readonly Guid METALIST_METACONTROLTYPE_WinFrm = new Guid("5A25D0DD-F9AD-11D3-AD94-00504075EDC2");
        public static readonly Guid METALIST_METACONTROLTYPE_MNU = new Guid("3072C9FD-FC36-11D3-AD97-00504075EDC2");
        public static readonly Guid METALIST_METACONTROLTYPE_METAQ = new Guid("F6EE4D74-8938-4C7C-B362-AC2E3816CF16");
        public static readonly Guid METALIST_METACONTROLTYPE_USRCTRL = new Guid("B5A9E6C5-76C6-4198-8C34-3357E2435E21");
        /// <summary>
        /// Two user-group identifiers. SYSTEMBOXADMIN here is a different Guid from
        /// USER_SQL_SYSTEMBOXADMIN.
        /// </summary>
        public static readonly Guid META_METAUSERGROUP_SYSTEMBOXADMIN = new Guid("fbc014fa-7ae2-4c0f-a2ee-d356c8a209d1");

        public static readonly Guid META_METAUSERGROUP_POWERUSER = new Guid("8f0bbd33-1132-4353-883f-bbd705f0b1da");

        /// <summary>
        /// Twenty-two META_NUMBERFORMAT_ identifiers, all distinct upper-case literals. They are
        /// plain Guids: nothing in this class maps them to .NET format strings, unlike
        /// toSQLdateformat at the end, which holds actual format patterns.
        /// </summary>
        public static readonly Guid META_NUMBERFORMAT_GENERALNUMBER = new Guid("1B06C73F-A928-4F3F-BADE-6833C287DB01");
        public static readonly Guid META_NUMBERFORMAT_CURRENCY = new Guid("06D976E0-E7F7-494F-84AD-E812D7522A8D");
        public static readonly Guid META_NUMBERFORMAT_FIXED = new Guid("CC96DCA5-6A8E-4681-BA53-D8CADCE92C45");
        public static readonly Guid META_NUMBERFORMAT_STANDARD = new Guid("11E11A56-36BC-4A72-8727-EB2E9B9C8628");
        public static readonly Guid META_NUMBERFORMAT_PERCENT = new Guid("E98CC595-D940-44DC-8A49-E15A9EE7D74F");
        public static readonly Guid META_NUMBERFORMAT_SCIENTIFIC = new Guid("A76D42AD-F33C-4AF0-BC60-09EA385F32BA");
        public static readonly Guid META_NUMBERFORMAT_YESNO = new Guid("BE8B8E9E-78F4-4024-9143-0A1AB22855E2");
        public static readonly Guid META_NUMBERFORMAT_TRUEFALSE = new Guid("F14A805A-58FE-4A26-AF69-334A0A89B400");
        public static readonly Guid META_NUMBERFORMAT_ONOFF = new Guid("A465404F-2985-4398-A59F-4B9B4D51DBD1");
        public static readonly Guid META_NUMBERFORMAT_GENERALDATE = new Guid("0D8CDFCF-9801-4FBA-B554-B0154C16F7FC");
        public static readonly Guid META_NUMBERFORMAT_LONGDATE = new Guid("0A57A909-F628-4521-860A-CA99365AC263");
        public static readonly Guid META_NUMBERFORMAT_MEDIUMDATE = new Guid("F3C2E76B-FEEA-4D50-BB20-E09A30C5E852");
        public static readonly Guid META_NUMBERFORMAT_SHORTDATE = new Guid("DCB94EF6-5510-4503-AD2A-1C344A932EDE");
        public static readonly Guid META_NUMBERFORMAT_LONGTIME = new Guid("9FF45421-828A-4BD3-A91E-87DC0A77B074");
        public static readonly Guid META_NUMBERFORMAT_MEDIUMTIME = new Guid("D89520C3-C8D7-4310-AD93-4CD78D86A10B");
        public static readonly Guid META_NUMBERFORMAT_SHORTTIME = new Guid("B47DD177-97BD-45C2-9C7A-28A34E57B7FA");
        public static readonly Guid META_NUMBERFORMAT_ZEROPERCENTAGE = new Guid("3DA28B89-2E0E-4472-9CBE-96D17A601464");
        public static readonly Guid META_NUMBERFORMAT_ZERODECIMALPERCENTAGE = new Guid("2E4D7ECD-44E5-4F5A-B7AC-559D882FF0BD");
        public static readonly Guid META_NUMBERFORMAT_FORMATEXPR = new Guid("8F102C2F-699B-4E8B-ADCF-8148765B3FB8");
        public static readonly Guid META_NUMBERFORMAT_EDITMASK = new Guid("4792115E-8EB1-4387-9880-20CC4508E304");
        public static readonly Guid META_NUMBERFORMAT_EXTERNALEDITOR = new Guid("222E6F16-D482-4F3D-AF3E-32EE088A0F0E");
        public static readonly Guid META_NUMBERFORMAT_FORMATTEXTEVT = new Guid("B79161C1-44CE-4A4F-8EE4-1FE45D65FC9D");

        /// <summary>
        /// Same five values as APP_DISPLAYGROUP_BIN through APP_DISPLAYGROUP_TIME further down,
        /// suffix for suffix, so META_DISPLAYGROUP_X == APP_DISPLAYGROUP_X holds for each of BIN,
        /// DATE, NUM, SUB and TIME.
        /// </summary>
        public static readonly Guid META_DISPLAYGROUP_BIN = new Guid("ed062468-f6bf-49fa-b1fe-2086e5a44ca4");
        public static readonly Guid META_DISPLAYGROUP_DATE = new Guid("3241146e-6503-4e1d-8262-3d4db898d2c3");
        public static readonly Guid META_DISPLAYGROUP_NUM = new Guid("ce708e5a-daa9-442d-8dd3-15f1eee5aa92");
        public static readonly Guid META_DISPLAYGROUP_SUB = new Guid("4108cb5c-7fe0-4121-9967-6830bce63836");
        public static readonly Guid META_DISPLAYGROUP_TIME = new Guid("c681efa8-a538-4392-9b78-a914c7579274");

        /// <summary>
        /// A single META_LOTWIZARDEXT_ identifier.
        /// </summary>
        public static readonly Guid META_LOTWIZARDEXT_SAMPLENOBUILDER = new Guid("310bd594-51f2-4044-b588-feac7ba4b07e");

        /// <summary>
        /// Login-type and SQL role identifiers. The role values differ from the user and user-group
        /// identifiers with similar names.
        /// </summary>
        public static readonly Guid META_TYPELOGIN_SQL = new Guid("f18f83b7-e982-40ef-8e30-f2e0856100c1");
        public static readonly Guid META_TYPELOGIN_SSPI = new Guid("64d19dbd-5af1-4e70-8b88-3abe6251640a");
        public static readonly Guid META_SQLROLES_SYSTEMBOXUSERS = new Guid("ea828d64-d194-439f-ac2a-7e91176eb75b");
        public static readonly Guid META_SQLROLES_SYSTEMBOXINIT = new Guid("039db452-7f0b-4d91-a6b2-91490196af70");
        public static readonly Guid META_SQLROLES_DB_OWNER = new Guid("4102f187-58a3-4868-9689-ef54064ab63b");
        /// <summary>
        /// Four META_RETESTWIZARDSTEP_ values, all distinct from the META_WIZARDSTEP_ values that
        /// follow.
        /// </summary>
        public static readonly Guid META_RETESTWIZARDSTEP_DATEGROUPBOX = new Guid("1c9acff3-4850-4e0e-a4bf-6d038e399d76");
        public static readonly Guid META_RETESTWIZARDSTEP_SAMPLEGROUPBOX = new Guid("b8f8ce08-4c4c-44c7-86e6-7b148c800a1e");
        public static readonly Guid META_RETESTWIZARDSTEP_SPECSGROUPBOX = new Guid("54310d5d-e033-4ea2-8286-e5333f893720");
        public static readonly Guid META_RETESTWIZARDSTEP_SUMMARYGROUPBOX = new Guid("234fd6e5-00ba-43d2-b6ca-75039921f2d1");
        /// <summary>
        /// Rounding-type identifiers in pairs: each of nine base names, from ALTROUND to SYMUP, is
        /// followed by a DGT-suffixed twin holding a different Guid, eighteen fields in all. Code
        /// that treats a base name and its twin alike has to compare against both fields.
        /// </summary>
        public static readonly Guid META_RNDTYPE_ALTROUND = new Guid("f82b1ad6-f612-4c98-bb45-cf8093418f44");
        public static readonly Guid META_RNDTYPE_ALTROUNDDGT = new Guid("7b83f063-18dd-4a40-9ab7-4596f4cd432e");
        public static readonly Guid META_RNDTYPE_ASYMARITH = new Guid("71e9979d-03ba-4f11-947f-fe560f6a2bb4");
        public static readonly Guid META_RNDTYPE_ASYMARITHDGT = new Guid("2242454b-18c1-49f3-841b-e8e852b7bd30");
        public static readonly Guid META_RNDTYPE_ASYMDOWN = new Guid("14283250-b503-45d0-ac8c-c4c9ec964536");
        public static readonly Guid META_RNDTYPE_ASYMDOWNDGT = new Guid("eb64b479-9aa0-49de-9dc4-5ffa8a395171");
        public static readonly Guid META_RNDTYPE_ASYMUP = new Guid("ad3a8be7-59d3-4b70-8fa4-b1397c1e0300");
        public static readonly Guid META_RNDTYPE_ASYMUPDGT = new Guid("f4d2a485-6f40-42f1-a191-a4016b4e839e");
        public static readonly Guid META_RNDTYPE_BROUND = new Guid("dc1ca5ae-f51a-4bb7-919c-0fced74334bb");
        public static readonly Guid META_RNDTYPE_BROUNDDGT = new Guid("f50c691e-95c5-4971-9148-21110d9f0fbd");
        public static readonly Guid META_RNDTYPE_RANDROUND = new Guid("5d487cc5-4156-4b7c-9630-d3b8b67cca6c");
        public static readonly Guid META_RNDTYPE_RANDROUNDDGT = new Guid("060e047c-ec57-49de-9594-9bb6014245c0");
        public static readonly Guid META_RNDTYPE_SYMARITH = new Guid("1bb2f9b3-9673-4ea6-9892-518465214822");
        public static readonly Guid META_RNDTYPE_SYMARITHDGT = new Guid("bc9368ab-a826-4d93-839f-60d19469598d");
        public static readonly Guid META_RNDTYPE_SYMDOWN = new Guid("761ea973-4afc-4f7a-9ef4-5063ad35974e");
        public static readonly Guid META_RNDTYPE_SYMDOWNDGT = new Guid("41647a57-1eec-44a7-9164-4acd58ecf9cb");
        public static readonly Guid META_RNDTYPE_SYMUP = new Guid("441ada9c-e5fe-4dad-82c2-3b3d4706d82d");
        public static readonly Guid META_RNDTYPE_SYMUPDGT = new Guid("eee93c17-268a-4ab2-8a89-c48b4305e2b7");
        /// <summary>
        /// Three text-format identifiers, HTML, PLAIN and RTF.
        /// </summary>
        public static readonly Guid META_TXTFORMAT_HTML = new Guid("58209218-c587-4c65-924f-e90e63d3426e");
        public static readonly Guid META_TXTFORMAT_PLAIN = new Guid("33a1550b-ce5d-48c8-8d68-dd1a45127315");
        public static readonly Guid META_TXTFORMAT_RTF = new Guid("c3047c2a-f8ad-4bf8-bdf9-bf59ad5c836c");
        /// <summary>
        /// Four META_USEDFILTER_ values, CAT, CLASS, GRP and TYPE.
        /// </summary>
        public static readonly Guid META_USEDFILTER_CAT = new Guid("587f0ed8-72e5-4cd1-978f-f3c7d66f5da1");
        public static readonly Guid META_USEDFILTER_CLASS = new Guid("7cef2fa6-23c2-4e19-a1a1-c18a1dd57fb1");
        public static readonly Guid META_USEDFILTER_GRP = new Guid("4fedd5f6-ffc2-4a46-9c32-2f5ac603ac4b");
        public static readonly Guid META_USEDFILTER_TYPE = new Guid("060be284-86b3-4b1b-aa42-f9dc636afe16");
        /// <summary>
        /// Two parallel sets of wizard-step identifiers. META_WIZARDSTEP_ and META_WIZARDSTEPPROD_
        /// list the same twelve suffixes, DATES through WAREHOUSE, in the same order, but every
        /// PROD value differs from its counterpart. A step Guid therefore identifies both the step
        /// and which set it belongs to.
        /// </summary>
        public static readonly Guid META_WIZARDSTEP_DATES = new Guid("324e1099-5aed-4ad9-bb73-976c6d1db834");
        public static readonly Guid META_WIZARDSTEP_EQUIPMENT = new Guid("b0c59b28-f415-4c11-8c21-a9a170f24e51");
        public static readonly Guid META_WIZARDSTEP_LOTPARENT = new Guid("6b4865c3-a3d6-4ea6-9e62-10617e9a1cd2");
        public static readonly Guid META_WIZARDSTEP_LOTTYPE = new Guid("53c03eb7-e471-4250-9f8a-7ef5b928e270");
        public static readonly Guid META_WIZARDSTEP_OPTIONS = new Guid("91f26849-c566-42cb-8c89-d68a67680cef");
        public static readonly Guid META_WIZARDSTEP_PRODORDER = new Guid("b62cf26a-aa48-4de8-bafd-aa6a6e1aa379");
        public static readonly Guid META_WIZARDSTEP_PRODUCT = new Guid("9196f263-7290-4e49-a255-2bbf2506ddc2");
        public static readonly Guid META_WIZARDSTEP_QAROUTING = new Guid("1a641d2f-1f77-4b90-8e7c-38579c50c314");
        public static readonly Guid META_WIZARDSTEP_QUANTITIES = new Guid("00d2c37b-c4f0-4168-9e9e-19806671b50e");
        public static readonly Guid META_WIZARDSTEP_SECTION = new Guid("15a30d32-fa70-4781-942d-34ed67ddb72e");
        public static readonly Guid META_WIZARDSTEP_SUMMARY = new Guid("f55e1996-24de-4086-be0b-06f67bda9bef");
        public static readonly Guid META_WIZARDSTEP_WAREHOUSE = new Guid("8941c2c4-a1b7-448a-90d0-83ad8ce84952");
        /// <summary>
        /// The PROD set, matching the previous twelve names one for one. Adding a step to one set
        /// without the other leaves the lists out of step.
        /// </summary>
        public static readonly Guid META_WIZARDSTEPPROD_DATES = new Guid("6ef2616e-f8ae-404f-b17d-864186df9e99");
        public static readonly Guid META_WIZARDSTEPPROD_EQUIPMENT = new Guid("54e33924-d7bd-41df-a5da-68ac0f57dc0a");
        public static readonly Guid META_WIZARDSTEPPROD_LOTPARENT = new Guid("85b3f6fb-5953-4766-a0d7-40f7c41ad2bb");
        public static readonly Guid META_WIZARDSTEPPROD_LOTTYPE = new Guid("d9b40514-cf9c-48e1-9a46-d255a83acbec");
        public static readonly Guid META_WIZARDSTEPPROD_OPTIONS = new Guid("b2bd47fd-a9af-469b-98fe-7c84c3da0265");
        public static readonly Guid META_WIZARDSTEPPROD_PRODORDER = new Guid("91dc50ab-af7a-4b67-a587-3735b4648e0d");
        public static readonly Guid META_WIZARDSTEPPROD_PRODUCT = new Guid("8da58ed7-633f-48a5-9c06-ab102c92fc19");
        public static readonly Guid META_WIZARDSTEPPROD_QAROUTING = new Guid("468bb625-38da-4c1c-84a8-7c63d879006b");
        public static readonly Guid META_WIZARDSTEPPROD_QUANTITIES = new Guid("0dd9211e-0643-4add-847e-d36a9e0d6a7b");
        public static readonly Guid META_WIZARDSTEPPROD_SECTION = new Guid("f02170d7-ce60-4eeb-b278-979bd38eb326");
        public static readonly Guid META_WIZARDSTEPPROD_SUMMARY = new Guid("f42e9771-b272-4da5-b39f-6bafe84380ad");
        public static readonly Guid META_WIZARDSTEPPROD_WAREHOUSE = new Guid("415c17b4-7da0-4a24-8119-b43a68cb604e");
        /// <summary>
        /// Eleven lot-status identifiers, AVAIL to WIP. APP_TASK_STATUS_ further down reuses most
        /// of these suffixes with different Guids, so a lot status never equals a task status.
        /// </summary>
        public static readonly Guid APP_LOTSTATUS_AVAIL = new Guid("9240fcb5-3460-11d5-bd72-00504075edc2");
        public static readonly Guid APP_LOTSTATUS_CL = new Guid("9240fcb6-3460-11d5-bd72-00504075edc2");
        public static readonly Guid APP_LOTSTATUS_HLD = new Guid("9240fcb7-3460-11d5-bd72-00504075edc2");
        public static readonly Guid APP_LOTSTATUS_OBS = new Guid("69102ea0-bf1d-4a98-b788-e568815e6e79");
        public static readonly Guid APP_LOTSTATUS_PL = new Guid("7379a93b-a2c6-11d5-a8b4-00508b5c29c8");
        public static readonly Guid APP_LOTSTATUS_QI = new Guid("5476cfee-7757-435f-b4bd-9bbf3d83f020");
        public static readonly Guid APP_LOTSTATUS_RP = new Guid("4028ad09-6755-4a1e-8088-5a0e2f81c661");
        public static readonly Guid APP_LOTSTATUS_SALES = new Guid("e4625221-878a-40d9-87f2-9f61ce516b4b");
        public static readonly Guid APP_LOTSTATUS_STG = new Guid("e4d4382b-e287-425d-b11f-52e7cb41a120");
        public static readonly Guid APP_LOTSTATUS_VOID = new Guid("f9705a55-c290-4e72-aa21-40609bb448f1");
        public static readonly Guid APP_LOTSTATUS_WIP = new Guid("9240fcb8-3460-11d5-bd72-00504075edc2");
        /// <summary>
        /// Two lot-type values, MFG and BUY.
        /// </summary>
        public static readonly Guid APP_LOTTYPELIST_MFG = new Guid("cc9465af-4110-11d5-bd72-00504075edc2");
        public static readonly Guid APP_LOTTYPELIST_BUY = new Guid("cc9465b1-4110-11d5-bd72-00504075edc2");
        /// <summary>
        /// APP_SITE_ADJUST and four APP_SITESECTION_ADJUST_ values, all distinct.
        /// </summary>
        public static readonly Guid APP_SITE_ADJUST = new Guid("43f8c6eb-47c6-44fe-86e1-ca946b3585ab");
        public static readonly Guid APP_SITESECTION_ADJUST_PHYCPT = new Guid("40be1a8b-b497-4c30-9951-8985318315ef");
        public static readonly Guid APP_SITESECTION_ADJUST_WIP = new Guid("79a7146a-ccce-4133-92b1-38b3b99c9325");
        public static readonly Guid APP_SITESECTION_ADJUST_OBS = new Guid("f1e86bb7-3730-47d1-87e5-ef9d1784ec59");
        public static readonly Guid APP_SITESECTION_ADJUST_RCPT = new Guid("16634cf0-9b17-41d2-bc88-dcf0c6c7d65f");
        /// <summary>
        /// BOM scaling identifiers. Four of them have numbered aliases further down:
        /// APP_BOM_SCALING_0 equals SCALED, _1 equals BY_LOT, _2 equals FIXED and _3 equals
        /// EXCIPIENT. USAGE_SCALED has no numbered alias, so code written against the numbered
        /// names cannot refer to it.
        /// </summary>
        public static readonly Guid APP_BOM_SCALING_SCALED = new Guid("3846acf1-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_USAGE_SCALED = new Guid("c05a4051-e667-4545-a960-0be268c29319");
        public static readonly Guid APP_BOM_SCALING_BY_LOT = new Guid("3846acf2-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_FIXED = new Guid("3846acf3-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_EXCIPIENT = new Guid("be593c10-a22a-11d5-a8b4-00508b5c29c8");
        /// <summary>
        /// APP_TRAN itself and the APP_TRAN_ transaction identifiers that follow. Each transaction
        /// name has its own Guid.
        /// </summary>
        public static readonly Guid APP_TRAN = new Guid("41C912F7-C0A9-11D4-9588-006008668DDE");
        public static readonly Guid APP_TRAN_ADJMNT = new Guid("19fa7a60-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_TRAN_RAZADJ = new Guid("1a025f8e-c8e1-4249-b84a-d230cbde04d7");
        public static readonly Guid APP_TRAN_CANCELRESERVE = new Guid("b4f9719d-bc84-4b0a-9f38-c0504bce44e2");
        public static readonly Guid APP_TRAN_CREATION = new Guid("28a1e572-2670-4734-a050-dc4bb442ef58");
        public static readonly Guid APP_TRAN_FINISH = new Guid("227d498a-8eb8-4eaa-8d20-56d5e67f4440");
        public static readonly Guid APP_TRAN_ISSUEFIX = new Guid("9e8f1ded-c5e9-4852-98b1-abb450204faa");
        public static readonly Guid APP_TRAN_ISSUERESERVE = new Guid("fecfead9-7b64-4ce9-87ac-5e70d5611d32");
        public static readonly Guid APP_TRAN_ISSUEWIP = new Guid("91fa7652-538a-4172-8f47-62b0c658c580");
        public static readonly Guid APP_TRAN_LOTUPDATE = new Guid("153a29e9-5544-4ee9-ba40-7340b99bb26b");
        public static readonly Guid APP_TRAN_PACKAGE = new Guid("2d7114a8-5e28-4150-8ee2-12bb1b1ab21d");
        public static readonly Guid APP_TRAN_PHYCNT = new Guid("19fa7a61-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_TRAN_PHYCNTINV = new Guid("d404164c-ec85-4bf3-8d71-ee9487cf0064");
        public static readonly Guid APP_TRAN_PHYCNTTAG = new Guid("66d6630d-f8a0-4c37-9f25-d18fd7af7a81");
        public static readonly Guid APP_TRAN_PRDLOT = new Guid("19fa7a62-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_TRAN_QCACCEPT = new Guid("76e16db0-33b0-47a8-9c8f-a9709e4797e6");
        public static readonly Guid APP_TRAN_QCREJECT = new Guid("80e9c520-b72a-4dda-8a21-8b67f47973c8");
        /// <summary>
        /// Same Guid as LIST_TRAN_RCPT.
        /// </summary>
        public static readonly Guid APP_TRAN_RCPT = new Guid("19fa7a5f-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_TRAN_RECYCLE = new Guid("81862950-aed8-4dcd-be42-b61d8d3db886");
        public static readonly Guid APP_TRAN_RESERVED = new Guid("69295a01-fad9-4628-a410-4d2a3d8af53c");
        public static readonly Guid APP_TRAN_RETURN = new Guid("4d61b220-6a59-4f84-a3db-6790254e79cd");
        public static readonly Guid APP_TRAN_RTRNTOSTOCK = new Guid("ec4106ba-3e22-47f2-80ee-cd805a90545f");
        public static readonly Guid APP_TRAN_SALES = new Guid("89c1b522-e5e7-471a-b545-ca16c646733a");
        public static readonly Guid APP_TRAN_STATCHG = new Guid("cc16ff81-24a3-4d5e-93e0-76e41415dd97");
        public static readonly Guid APP_TRAN_TRNFER = new Guid("19fa7a63-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_TRAN_SPLIT = new Guid("ba208790-8766-4dd8-959d-d634ec2b84ec");
        public static readonly Guid APP_TRAN_WTRAN = new Guid("5e021d6e-4cf0-429a-8b2e-ab0f087c599b");
        /// <summary>
        /// Seven ABC class identifiers, CRIT through NCRIT.
        /// </summary>
        public static readonly Guid APP_ABC_CLASS_CRIT = new Guid("48348ce0-3934-4899-a7b9-10df8851ea30");
        public static readonly Guid APP_ABC_CLASS_HIGH = new Guid("d8b90bf0-c96e-464f-a583-ce207b48c047");
        public static readonly Guid APP_ABC_CLASS_LCRIT = new Guid("37608279-ba3e-467b-aa54-315421f86e20");
        public static readonly Guid APP_ABC_CLASS_LOW = new Guid("bae69f81-1d50-4db7-9df6-b5f32f839fc4");
        public static readonly Guid APP_ABC_CLASS_MED = new Guid("32e879d0-ef52-4b40-aa20-30f589bf2050");
        public static readonly Guid APP_ABC_CLASS_MIN = new Guid("30c5ef00-7690-4da0-976e-a9a7d831f347");
        public static readonly Guid APP_ABC_CLASS_NCRIT = new Guid("5f6e80a7-3e62-458e-9ede-482ae2d57a13");
        /// <summary>
        /// Five APP_APPGROUP_ values.
        /// </summary>
        public static readonly Guid APP_APPGROUP_ENFLEX = new Guid("e0ed24a6-5b95-4cf7-b9b0-20d2b371ec70");
        public static readonly Guid APP_APPGROUP_EXP = new Guid("d558e5cb-3b50-4769-b3c2-ed9c706b9820");
        public static readonly Guid APP_APPGROUP_FERM = new Guid("e5fe8c50-8c88-46d6-9d37-8e6a9b7c6047");
        public static readonly Guid APP_APPGROUP_FORECAST = new Guid("a130cc58-4590-431b-bb53-30391c7d8987");
        public static readonly Guid APP_APPGROUP_MIX = new Guid("77faa965-ca8b-4eff-8aca-206017b65221");
        /// <summary>
        /// Five APP_BATCHTYPE_ values.
        /// </summary>
        public static readonly Guid APP_BATCHTYPE_CNT = new Guid("4fc402f0-a79c-4d9c-889b-2a96f9be7783");
        public static readonly Guid APP_BATCHTYPE_EXP = new Guid("55d20b86-c49a-47b8-af58-52efebccb240");
        public static readonly Guid APP_BATCHTYPE_IMP = new Guid("f709345e-6365-4f53-b923-a8f5d3ccff70");
        public static readonly Guid APP_BATCHTYPE_RCPT = new Guid("b5a9d56d-6001-4674-a5cc-5692dcff9580");
        public static readonly Guid APP_BATCHTYPE_STD = new Guid("6f29a45a-2940-4e09-8dd1-e5c68d3eaf60");
        /// <summary>
        /// APP_BATCHCLASS equals the ClassID_FK entry of InventoryBatchGCCTS. The dictionary stores
        /// its own copy of the Guid, so the two stay equal only while both literals are edited
        /// together. The five APP_BATCHCLASS_ values after it are distinct from it.
        /// </summary>
        public static readonly Guid APP_BATCHCLASS = new Guid("007d77fa-0892-417e-974c-b460688b1165");
        public static readonly Guid APP_BATCHCLASS_INVT = new Guid("20118fa5-2b6c-4e61-b57d-1bd609832037");
        public static readonly Guid APP_BATCHCLASS_PRO = new Guid("518adbf7-164f-4fca-9d9e-491a4151c19a");
        public static readonly Guid APP_BATCHCLASS_SO = new Guid("cea8cd3f-4387-478f-ade4-170b168cd996");
        public static readonly Guid APP_BATCHCLASS_PO = new Guid("57d4e8a9-1007-4e90-adad-ea2d16ea3b07");
        public static readonly Guid APP_BATCHCLASS_WO = new Guid("e556b245-c748-4b30-82c8-4b9f9fe209ec");
        /// <summary>
        /// Numbered aliases of the BOM scaling values. Each repeats the literal of the named field
        /// it matches, so == between an alias and that field is true.
        /// </summary>
        public static readonly Guid APP_BOM_SCALING_0 = new Guid("3846acf1-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_1 = new Guid("3846acf2-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_2 = new Guid("3846acf3-8efc-11d4-9586-006008668dde");
        public static readonly Guid APP_BOM_SCALING_3 = new Guid("be593c10-a22a-11d5-a8b4-00508b5c29c8");
        /// <summary>
        /// Count types STK and Tag, cased as written.
        /// </summary>
        public static readonly Guid APP_CNTTYPE_STK = new Guid("49e6c35a-32a8-4db5-9640-5ba0d4ca6358");
        public static readonly Guid APP_CNTTYPE_Tag = new Guid("6de83719-5c4f-4329-8787-9dc0ac4e6da1");
        /// <summary>
        /// Three certificate-detail visibility values.
        /// </summary>
        public static readonly Guid APP_COADETAILVISIBI_TESTRESULT = new Guid("235c8c67-dc8b-4132-8663-1f01c86c74cc");
        public static readonly Guid APP_COADETAILVISIBI_TESTSPEC = new Guid("0d2e7970-fe6d-4ef4-b695-fc990c9111b3");
        public static readonly Guid APP_COADETAILVISIBI_TESTSPECRESULT = new Guid("16748843-0dfd-4c71-8df6-3ceaa8433d70");
        /// <summary>
        /// Six APP_COMRELATION_ values.
        /// </summary>
        public static readonly Guid APP_COMRELATION_BOTH = new Guid("e015d311-10b5-42cf-b0d5-ea9ce43a8721");
        public static readonly Guid APP_COMRELATION_BRANCH = new Guid("68c0aee8-12b7-4eb6-9ec5-30cca142e0a3");
        public static readonly Guid APP_COMRELATION_CUST = new Guid("1ebc1cbd-be1d-4c98-a458-c29f79f8c663");
        public static readonly Guid APP_COMRELATION_ENTRE = new Guid("d105c9bb-4cd7-4ec5-b42a-973b776299e8");
        public static readonly Guid APP_COMRELATION_ENTREDIV = new Guid("0aeb149a-c7ed-485d-b883-b459d35a1aee");
        public static readonly Guid APP_COMRELATION_SUPPLIER = new Guid("bc977439-280c-46d2-a7f3-d7f556d41080");
        /// <summary>
        /// Four contract-status values, then the contract-service category, group and type
        /// families.
        /// </summary>
        public static readonly Guid APP_CONTRACTSTATUS_CONTRACTCLOSE = new Guid("43ba4137-7b47-40ab-b291-b2f4b3b2f80f");
        public static readonly Guid APP_CONTRACTSTATUS_CONTRACTHOLD = new Guid("c56f9c85-46e8-41fa-b6b8-9ecd2e8a04d1");
        public static readonly Guid APP_CONTRACTSTATUS_CONTRACTOPEN = new Guid("89a3aaa7-0f5f-4e79-847d-073e0c2368c5");
        public static readonly Guid APP_CONTRACTSTATUS_CONTRACTOVCHG = new Guid("694ad9df-d7c5-4d45-b029-33f7126d970a");
        public static readonly Guid APP_CONTSERVCATEGO_CONTRACT = new Guid("b7aaf122-9f88-4bf0-a398-eea9683241ec");
        public static readonly Guid APP_CONTSERVCATEGO_OUTSOURCE = new Guid("54b8bc76-9bae-471c-a859-659c2f0bde38");
        public static readonly Guid APP_CONTSERVCATEGO_RESSOURCE = new Guid("a36cfe98-fe70-4d6b-8bde-e645e6501d1f");
        public static readonly Guid APP_CONTSERVGROUP_COMM = new Guid("f52fc30d-8e94-4768-be47-45fca1d2ef06");
        public static readonly Guid APP_CONTSERVGROUP_EMPL = new Guid("18d629cc-293a-4c0c-a929-67a0a6810f08");
        public static readonly Guid APP_CONTSERVGROUP_SUB = new Guid("c49b795f-1ab8-431b-8037-3cfb955b9e88");
        public static readonly Guid APP_CONTSERVTYPE_FIX = new Guid("fe1b90e4-ed46-415a-b7c7-4eca28a76216");
        public static readonly Guid APP_CONTSERVTYPE_INT = new Guid("e140ddb9-ea7d-49ab-b6be-755f7b8b73ff");
        public static readonly Guid APP_CONTSERVTYPE_PAID = new Guid("6162894b-4ded-4ef1-9da7-c38167be6a11");
        public static readonly Guid APP_CONTSERVTYPE_TAM = new Guid("6b1bf3de-7399-443a-9409-d61e2cdae323");
        /// <summary>
        /// Eight country identifiers.
        /// </summary>
        public static readonly Guid APP_COUNTRY_AUT = new Guid("4cf4ddcb-c473-11d4-bf16-0080c7423e27");
        public static readonly Guid APP_COUNTRY_CAN = new Guid("b84cddf0-c14d-11d4-bf10-0080c7423e27");
        public static readonly Guid APP_COUNTRY_DAN = new Guid("c7318dad-f46a-404d-9e6f-3518fd9b1724");
        public static readonly Guid APP_COUNTRY_FR = new Guid("b84cde10-c14d-11d4-bf10-0080c7423e27");
        public static readonly Guid APP_COUNTRY_GER = new Guid("4cf4ddcc-c473-11d4-bf16-0080c7423e27");
        public static readonly Guid APP_COUNTRY_MEX = new Guid("4cf4ddcd-c473-11d4-bf16-0080c7423e27");
        public static readonly Guid APP_COUNTRY_UK = new Guid("b84cde20-c14d-11d4-bf10-0080c7423e27");
        public static readonly Guid APP_COUNTRY_USA = new Guid("b84cde00-c14d-11d4-bf10-0080c7423e27");
        /// <summary>
        /// Customer identifiers in five families: CATEGOR, CLASS, GROUP, STATUS and TYPE. The
        /// numbers in CLASS1 to CLASS3 and TYPE1 to TYPE3 are part of the names only, not of the
        /// values.
        /// </summary>
        public static readonly Guid APP_CUSTOMERCATEGOR_COMM = new Guid("5ec6d5d9-814d-4719-8bb2-9b445e6b4e9f");
        public static readonly Guid APP_CUSTOMERCATEGOR_GOUV = new Guid("e3b309e5-ab68-4c15-9aac-0dc5b70de601");
        public static readonly Guid APP_CUSTOMERCATEGOR_NPO = new Guid("ec6f526e-ef00-431c-80fe-e94487e8be52");
        public static readonly Guid APP_CUSTOMERCATEGOR_RESI = new Guid("b5c0c3b9-f976-4d7b-b42a-d8cf4cd6792c");
        public static readonly Guid APP_CUSTOMERCLASS_CLASS1 = new Guid("ae9b0c42-d07b-43e2-9a1a-c9d26fe8b666");
        public static readonly Guid APP_CUSTOMERCLASS_CLASS2 = new Guid("92dbf130-d328-47ca-a50c-075724e604af");
        public static readonly Guid APP_CUSTOMERCLASS_CLASS3 = new Guid("86940e44-f390-45b4-a9fe-e92821dd9e37");
        public static readonly Guid APP_CUSTOMERGROUP_CONT = new Guid("eca18c1a-3fff-4be1-8188-2b1fec8175f5");
        public static readonly Guid APP_CUSTOMERGROUP_DIVI = new Guid("a558b801-3a5e-4bfe-9901-5249eb5cae7b");
        public static readonly Guid APP_CUSTOMERGROUP_HEAD = new Guid("1cd80b39-054d-4085-b027-ebeee7579e89");
        public static readonly Guid APP_CUSTOMERGROUP_PART = new Guid("6a623202-d314-4258-b59e-482384c70676");
        public static readonly Guid APP_CUSTOMERSTATUS_CLOS = new Guid("77ed9748-7133-4e5a-9a99-6d48edaafd79");
        public static readonly Guid APP_CUSTOMERSTATUS_HOLD = new Guid("b06c6ad0-28eb-42de-9c16-1ff478e53444");
        public static readonly Guid APP_CUSTOMERSTATUS_OPEN = new Guid("07418a69-ed21-4261-91aa-172a4adedc7c");
        public static readonly Guid APP_CUSTOMERSTATUS_PROS = new Guid("ca69f011-720c-4ab8-b216-ca1f87950b9d");
        public static readonly Guid APP_CUSTOMERTYPE_TYPE1 = new Guid("d039049b-2a8a-4d01-a0e5-78bc7c6ae2a5");
        public static readonly Guid APP_CUSTOMERTYPE_TYPE2 = new Guid("fd3084b5-dfcb-4a70-8231-a2e5cb8b9ede");
        public static readonly Guid APP_CUSTOMERTYPE_TYPE3 = new Guid("3c115017-50d0-41fd-b71b-ff6b33d536ab");
        /// <summary>
        /// Data-format identifiers SQL, XML and WBK. Three more APP_DATAFORMAT_ values, UTF8, BIN
        /// and DIAG, are declared near the end of the class.
        /// </summary>
        public static readonly Guid APP_DATAFORMAT_SQL = new Guid("a9f94258-bbde-4475-a93c-442ab87ec2e7");
        public static readonly Guid APP_DATAFORMAT_XML = new Guid("19a77414-ffcb-411f-81df-0ac8d2f99585");
        public static readonly Guid APP_DATAFORMAT_WBK = new Guid("7ac3185f-1b21-4e99-8394-c451d7ec3cfe");
        /// <summary>
        /// Single-member families for IMS category, type and class.
        /// </summary>
        public static readonly Guid APP_IMSCATEGORY_WRES = new Guid("478abab3-2db9-477e-ba5c-43648ab0fa32");
        public static readonly Guid APP_IMSTYPE_STD = new Guid("2a2b98c4-e9cf-416a-94ae-ff7bf4b73378");
        public static readonly Guid APP_IMSCLASS_ONWIP = new Guid("866a2fd3-18bc-4772-b230-3ec56bb9d20f");
        /// <summary>
        /// Two device-type values.
        /// </summary>
        public static readonly Guid APP_DEVICETYPE_LABELPRINTER = new Guid("55330e89-8d10-4961-b1bf-5ecc80817cae");
        public static readonly Guid APP_DEVICETYPE_SCALE = new Guid("4774a32d-7469-4fc5-bf20-2a9b6529bfa3");
        /// <summary>
        /// Aliases of META_DISPLAYGROUP_BIN through META_DISPLAYGROUP_TIME, literal for literal.
        /// </summary>
        public static readonly Guid APP_DISPLAYGROUP_BIN = new Guid("ed062468-f6bf-49fa-b1fe-2086e5a44ca4");
        public static readonly Guid APP_DISPLAYGROUP_DATE = new Guid("3241146e-6503-4e1d-8262-3d4db898d2c3");
        public static readonly Guid APP_DISPLAYGROUP_NUM = new Guid("ce708e5a-daa9-442d-8dd3-15f1eee5aa92");
        public static readonly Guid APP_DISPLAYGROUP_SUB = new Guid("4108cb5c-7fe0-4121-9967-6830bce63836");
        public static readonly Guid APP_DISPLAYGROUP_TIME = new Guid("c681efa8-a538-4392-9b78-a914c7579274");
        /// <summary>
        /// Document-template category, class and type identifiers, all distinct.
        /// </summary>
        public static readonly Guid APP_DOCTEMPLATECATEGORY_REPORT = new Guid("3ace3c8f-6010-4e6c-8e72-bc0287a2ad0a");
        public static readonly Guid APP_DOCTEMPLATECLASS_TTS = new Guid("cd36a783-9b7e-43d9-8be4-7a5d2ba55cdb");
        public static readonly Guid APP_DOCTEMPLATECLASS_COA = new Guid("31fce47d-2f1d-438e-94f4-dcd61ae177d7");
        public static readonly Guid APP_DOCTEMPLATECLASS_RPT = new Guid("a2531255-b59b-4b3b-9ed2-838b32eb9122");
        public static readonly Guid APP_DOCTEMPLATETYPE_PIVOTLAYOUT = new Guid("ed88994e-fbe6-45ba-8678-521a16640826");
        public static readonly Guid APP_DOCTEMPLATETYPE_SQLSTATEMENT = new Guid("7414879d-18a7-411b-bf7b-1af44ffd1932");
        public static readonly Guid APP_DOCTEMPLATETYPE_REPX = new Guid("74dc9100-d93f-4cd6-a587-77031950d318");
        public static readonly Guid APP_DOCTEMPLATETYPE_DOC = new Guid("0c414933-bfd8-4deb-abe3-bcb31a0a92f5");
        public static readonly Guid APP_DOCTEMPLATETYPE_PDF = new Guid("9e198b68-686f-44d0-8f08-8b98c1bbfc45");
        public static readonly Guid APP_DOCTEMPLATETYPE_XML = new Guid("9c0df162-27f2-433a-a192-202315027462");
        public static readonly Guid APP_DOCTEMPLATETYPE_XLS = new Guid("fb125fa5-1c8c-42d9-b59d-fa1403371ba4");
        /// <summary>
        /// Document types CM, E, ED, INV, MP, OC, PL and PO. APP_SODOCTYPE_ further down reuses CM,
        /// INV, OC and PL as suffixes, but with different Guids, so the two families never compare
        /// equal.
        /// </summary>
        public static readonly Guid APP_DOCTYPE_CM = new Guid("397c2a6f-1471-4acf-8c96-c828631ee4f1");
        public static readonly Guid APP_DOCTYPE_E = new Guid("28544edc-766a-437e-9f0d-95e0bcb8a0ad");
        public static readonly Guid APP_DOCTYPE_ED = new Guid("c11a7185-0e42-4120-95a0-a07f22504c4e");
        public static readonly Guid APP_DOCTYPE_INV = new Guid("0adc59ae-aa92-4d7d-8c1e-618056e3a9d7");
        public static readonly Guid APP_DOCTYPE_MP = new Guid("32ab41d5-f370-42a6-bce5-ca3ee86563ea");
        public static readonly Guid APP_DOCTYPE_OC = new Guid("f6f628ce-0efd-450d-8a12-9d3951373aed");
        public static readonly Guid APP_DOCTYPE_PL = new Guid("89e1908c-0ba8-46cf-babf-f771ab0e2a1c");
        public static readonly Guid APP_DOCTYPE_PO = new Guid("7fbf6f6c-13f4-48e6-85ed-d6124dc156ad");
        /// <summary>
        /// Employee identifiers in five families: CATEGOR, CLASS, GROUP, STATUS and TYPE.
        /// </summary>
        public static readonly Guid APP_EMPLOYEECATEGOR_CAT1 = new Guid("b000e773-cd85-4e77-b3b4-f1cbca7c017d");
        public static readonly Guid APP_EMPLOYEECATEGOR_CONT = new Guid("f38c2dde-4aff-4e37-bc42-5be567eab0cb");
        public static readonly Guid APP_EMPLOYEECATEGOR_FREE = new Guid("a2f513a0-395d-469e-837e-807173dbf75e");
        public static readonly Guid APP_EMPLOYEECATEGOR_PERM = new Guid("66c3f567-eb65-48f8-84fa-92d4aed4c566");
        public static readonly Guid APP_EMPLOYEECATEGOR_PTIM = new Guid("33c37903-f79d-440e-a0f4-27a6394e6bd0");
        public static readonly Guid APP_EMPLOYEECLASS_BASC = new Guid("e82dbc1f-d6c5-45b0-823d-1979bee35fd0");
        public static readonly Guid APP_EMPLOYEECLASS_COMM = new Guid("bd0a1db2-e85e-4e48-8aa3-1cea20a268b0");
        public static readonly Guid APP_EMPLOYEECLASS_FIXS = new Guid("961d9646-5714-451b-b312-aa9f25aa3ad0");
        public static readonly Guid APP_EMPLOYEECLASS_HOUR = new Guid("b4d1b2de-e01f-4c3b-828a-0e6517f64141");
        public static readonly Guid APP_EMPLOYEEGROUP_CONS = new Guid("799ecf92-ca65-4eb4-8ce7-808cb444e3dd");
        public static readonly Guid APP_EMPLOYEEGROUP_DIRE = new Guid("9036e3c5-d89e-4fa5-a836-76d154dc2e1d");
        public static readonly Guid APP_EMPLOYEEGROUP_INTE = new Guid("5ba06c85-d3bd-41fd-88a0-4945e628ca76");
        public static readonly Guid APP_EMPLOYEEGROUP_PART = new Guid("dfd7d17b-79dd-4bbc-b657-8d2ad68a2b9c");
        /// <summary>
        /// Same Guid as Employee_Status_Actif, so the two names are interchangeable.
        /// </summary>
        public static readonly Guid APP_EMPLOYEESTATUS_ACT = new Guid("fc794719-20a7-42ad-9bbf-4edef7fdb656");
        public static readonly Guid APP_EMPLOYEESTATUS_FIRED = new Guid("cf336c40-c62f-4c4c-8cec-ae047d43ea9e");
        public static readonly Guid APP_EMPLOYEESTATUS_INAC = new Guid("cad88905-8849-458a-833b-cdeebedd9c34");
        public static readonly Guid APP_EMPLOYEESTATUS_MATE = new Guid("75a2f8a7-f981-4df6-a535-117888f48dae");
        public static readonly Guid APP_EMPLOYEESTATUS_RESI = new Guid("ba6b68a9-3567-4621-9af4-d724d61d4618");
        public static readonly Guid APP_EMPLOYEESTATUS_SICK = new Guid("f6ec3758-8536-4a89-83d6-d578e003c727");
        public static readonly Guid APP_EMPLOYEETYPE_ADMI = new Guid("b1f1f33f-f51c-4755-9fb5-c106d328ff42");
        public static readonly Guid APP_EMPLOYEETYPE_BUSI = new Guid("d2f01964-aaa4-44ff-95e5-cfbd5890c182");
        public static readonly Guid APP_EMPLOYEETYPE_MANE = new Guid("6b41a041-3486-42a8-bdb5-2ecada951c49");
        public static readonly Guid APP_EMPLOYEETYPE_NETW = new Guid("190e11b9-ab06-4eb8-9ed1-dd4bdab238cd");
        public static readonly Guid APP_EMPLOYEETYPE_SUPP = new Guid("61f521f9-81a4-41dc-8ee4-f101383a3e3f");
        public static readonly Guid APP_EMPLOYEETYPE_TECH = new Guid("4a1d9ec2-094b-4efc-a5cf-11ec0162d0f5");
        /// <summary>
        /// Two format categories, BUY and SALE.
        /// </summary>
        public static readonly Guid APP_FORMATCAT_BUY = new Guid("bf2e9bbb-9269-4c1b-87e2-febca05522d6");
        public static readonly Guid APP_FORMATCAT_SALE = new Guid("5f69d1ea-5564-4810-8230-8087e1c968ab");
        /// <summary>
        /// Two invoice-frequency values and one GL transaction type.
        /// </summary>
        public static readonly Guid APP_FREQINV_MON = new Guid("0ed05855-7338-423b-b867-a6fb71c12dec");
        public static readonly Guid APP_FREQINV_WEE = new Guid("17caef72-a480-4bb7-9a57-bf7ce0c1ccf6");
        public static readonly Guid APP_GLTRANTYPE_EXPRTP = new Guid("1e2333f7-f6c6-4592-9658-7058cdde3252");
        /// <summary>
        /// Thirteen incoterm identifiers, CFR to FOB.
        /// </summary>
        public static readonly Guid APP_INCOTERM_CFR = new Guid("6615255c-e8b2-4edb-a9b8-3337a2ea60d4");
        public static readonly Guid APP_INCOTERM_CIF = new Guid("10b28ce6-3675-45d9-b63e-68bf725a1780");
        public static readonly Guid APP_INCOTERM_CIP = new Guid("178cc085-0710-4bd9-abbf-9f249917d4c6");
        public static readonly Guid APP_INCOTERM_CPT = new Guid("5b7c08cb-d7d1-4764-9da3-97e77ae37b65");
        public static readonly Guid APP_INCOTERM_DAF = new Guid("491a8056-ba0d-4226-8240-f91432686b90");
        public static readonly Guid APP_INCOTERM_DAS = new Guid("a32d7b92-0365-4a90-9eda-2edd345fcb79");
        public static readonly Guid APP_INCOTERM_DDP = new Guid("8619031a-b9af-4cc4-ab6b-462aad16c301");
        public static readonly Guid APP_INCOTERM_DDU = new Guid("5b8fa1d5-4af1-4b64-9c77-1d82292d70ed");
        public static readonly Guid APP_INCOTERM_DEQ = new Guid("ff659c6b-152e-4cb5-b76c-555c45bfc039");
        public static readonly Guid APP_INCOTERM_EXW = new Guid("749b0f19-bf75-4210-8c9d-421493293ff3");
        public static readonly Guid APP_INCOTERM_FAS = new Guid("acbe4644-bf45-415e-b654-977c8409c9e7");
        public static readonly Guid APP_INCOTERM_FCA = new Guid("21c2b688-9a66-4e9d-8830-30f1187e7ec4");
        public static readonly Guid APP_INCOTERM_FOB = new Guid("460899d4-b11d-4840-97c0-451a4ee0a260");
        /// <summary>
        /// Inventory count-tag, inventory-type and inventory-validation values, two each.
        /// </summary>
        public static readonly Guid APP_INVCOUNTTAG_QUARANT = new Guid("25e73610-f4a5-420e-a750-551fab5527f0");
        public static readonly Guid APP_INVCOUNTTAG_RELEASE = new Guid("d23f6ad4-3348-431b-b521-b22075cdda9c");
        public static readonly Guid APP_INVTYPE_INVTYPE1 = new Guid("f8bb61dd-832f-40cb-a53e-74b3308d27b1");
        public static readonly Guid APP_INVTYPE_INVTYPE2 = new Guid("6b4594cf-9be4-436d-9914-347995bc667c");
        public static readonly Guid APP_INVVALID_INVVAL1 = new Guid("0ab816b5-8c94-4747-a12d-d776310e8735");
        public static readonly Guid APP_INVVALID_INVVAL2 = new Guid("b59be8ea-e0e8-4a22-a914-4b7fc200afa8");
        /// <summary>
        /// Item levels named by single letters B to Q, with some letters absent. No collection here
        /// holds them, so each level is reached only through its field name.
        /// </summary>
        public static readonly Guid APP_ITEMLEVEL_B = new Guid("54e79a8e-50e0-4258-b2e3-315d16e02cbf");
        public static readonly Guid APP_ITEMLEVEL_C = new Guid("2a60b35f-8036-472f-8d7d-8c3c1a965ff4");
        public static readonly Guid APP_ITEMLEVEL_D = new Guid("83f7b81b-f998-47b4-8822-70c1bbd3f2e8");
        public static readonly Guid APP_ITEMLEVEL_E = new Guid("b3b44c4d-2793-41c6-9da8-5b11c01a31ec");
        public static readonly Guid APP_ITEMLEVEL_F = new Guid("e5661905-e180-4258-8af8-b296f68f5137");
        public static readonly Guid APP_ITEMLEVEL_G = new Guid("c50ddcf1-5345-4e43-9fd4-da4036e9b066");
        public static readonly Guid APP_ITEMLEVEL_H = new Guid("44fc0ab8-9993-4e93-ace7-a1b610177ccd");
        public static readonly Guid APP_ITEMLEVEL_J = new Guid("1e9b267a-1dfe-488c-81f2-ad301c722a6f");
        public static readonly Guid APP_ITEMLEVEL_K = new Guid("638768b0-807e-4dd6-a627-a1fc591b8bd4");
        public static readonly Guid APP_ITEMLEVEL_L = new Guid("a9c988cc-de2d-422b-bb56-c1f0f3258212");
        public static readonly Guid APP_ITEMLEVEL_M = new Guid("43d718c2-6be0-4c7a-8a4c-5d21e1cc2dee");
        public static readonly Guid APP_ITEMLEVEL_N = new Guid("585662e0-e444-4a3b-9681-84a63d7d579b");
        public static readonly Guid APP_ITEMLEVEL_P = new Guid("f04df86c-7831-4e61-9aa3-9cf09dd4c110");
        public static readonly Guid APP_ITEMLEVEL_Q = new Guid("f7447b09-5bef-4a79-9745-a98e65e48acc");
        /// <summary>
        /// Five lot-routing status values.
        /// </summary>
        public static readonly Guid APP_LOTROUTG_STATUS_CAN = new Guid("a7557daa-e07c-4624-872e-1412d8bf54b5");
        public static readonly Guid APP_LOTROUTG_STATUS_FN = new Guid("4ea3c9b9-c937-43ca-8a3b-ad3bd63aa8aa");
        public static readonly Guid APP_LOTROUTG_STATUS_HL = new Guid("caa6df7a-6550-42ba-8211-5900405850cd");
        public static readonly Guid APP_LOTROUTG_STATUS_PL = new Guid("bc79eae3-d982-4212-93f6-8f1e7f6c47ab");
        public static readonly Guid APP_LOTROUTG_STATUS_WIP = new Guid("a1ab5d19-ac41-43ad-adab-a68085c7d095");
        /// <summary>
        /// Six make-or-buy values. SYSTEM_SPEC_MAKE_BUY at the end of the class is a different Guid
        /// from all six.
        /// </summary>
        public static readonly Guid APP_MAKE_BUY_BUY = new Guid("a84893fa-34a3-4941-bec6-6993793dcb73");
        public static readonly Guid APP_MAKE_BUY_FBC = new Guid("bbc217bd-5e86-495c-bfa2-c03f4a3481e1");
        public static readonly Guid APP_MAKE_BUY_FTS = new Guid("f5ae2ca0-bc1e-4d7f-98ef-318eb8c08f2a");
        public static readonly Guid APP_MAKE_BUY_INTERCO = new Guid("310c11d0-6bf3-465d-b2c4-209fc5c3a7c7");
        public static readonly Guid APP_MAKE_BUY_MAKE = new Guid("a0a5007e-d87f-44e8-a3d0-e792de7ce180");
        public static readonly Guid APP_MAKE_BUY_SUB = new Guid("17090d75-f4be-4127-bef9-d0c0e83092eb");
        /// <summary>
        /// Three MRP types, then seven MRP status values.
        /// </summary>
        public static readonly Guid APP_MRP_TYPE_BDG = new Guid("41779423-cd6f-4543-9972-7695def082d4");
        public static readonly Guid APP_MRP_TYPE_EST = new Guid("fba58341-f2aa-4e8a-ab2a-4c11fde37290");
        public static readonly Guid APP_MRP_TYPE_WKO = new Guid("5f5014f7-ae30-43c5-8aa0-c16ae6b0802a");
        public static readonly Guid APP_MRPSTATUS_CL = new Guid("9f5d2840-f3c5-47fc-8d49-7cd45da72dfe");
        public static readonly Guid APP_MRPSTATUS_CNL = new Guid("23fcdcaf-c993-4d1b-9ff4-dabfe55d8a4d");
        public static readonly Guid APP_MRPSTATUS_HLD = new Guid("4b0f33d9-b3d1-42dd-97cf-76c0e6a07f48");
        public static readonly Guid APP_MRPSTATUS_OP = new Guid("a6c09589-5a7b-4bcc-bb26-2036aafa1b87");
        public static readonly Guid APP_MRPSTATUS_PL = new Guid("9ae89c7f-efb3-4150-948e-b69f5dc04821");
        public static readonly Guid APP_MRPSTATUS_SUB = new Guid("e94dd66a-8827-45f3-94eb-dab3dbaaa57e");
        public static readonly Guid APP_MRPSTATUS_WIP = new Guid("8c3f4171-6ed5-4885-80c0-8a813d5f187b");
        /// <summary>
        /// Four APP_NUMBINSUBSCALE_ values.
        /// </summary>
        public static readonly Guid APP_NUMBINSUBSCALE_BIN = new Guid("70727e73-c238-40cf-8f23-8aaa68c2cd12");
        public static readonly Guid APP_NUMBINSUBSCALE_NUM = new Guid("b6443645-1421-4597-80c0-cf18e7e461e4");
        public static readonly Guid APP_NUMBINSUBSCALE_SCALE = new Guid("64d66cac-8c24-4c15-a218-a1f3cddd79e1");
        public static readonly Guid APP_NUMBINSUBSCALE_SUB = new Guid("c606e8b0-fbee-4594-9142-f2a0dedcb8d9");
        /// <summary>
        /// Two payment methods.
        /// </summary>
        public static readonly Guid APP_PAYMENTMETHOD_CHECK = new Guid("97a5197d-362e-433d-bcde-84a6f47b4117");
        public static readonly Guid APP_PAYMENTMETHOD_CREDITCARD = new Guid("aa977584-9acb-4f9f-baae-c20f923ce8c9");
        /// <summary>
        /// Payment terms. The first five have plain names; the EMS_ names that follow stand as
        /// written. EMS_0, EMS_00 and EMS_01 are three different Guids, so names that look close
        /// share no values.
        /// </summary>
        public static readonly Guid APP_PAYMENTTERM_10D = new Guid("b108c1ad-4f96-40da-906c-9af47dc920f8");
        public static readonly Guid APP_PAYMENTTERM_15D = new Guid("7aef7ffc-7d27-42d0-9792-580f9b8b925a");
        public static readonly Guid APP_PAYMENTTERM_30D = new Guid("b0e246d7-fd48-4942-9789-3b7b67862ace");
        public static readonly Guid APP_PAYMENTTERM_60D = new Guid("e733470e-fd41-45af-bbc7-942ab0573071");
        public static readonly Guid APP_PAYMENTTERM_UPONRECEIPT = new Guid("255a81a4-5a63-4fb2-bb6b-da997a8b0cc3");
        public static readonly Guid APP_PAYMENTTERM_EMS_0 = new Guid("6661e209-31e0-45a0-a97d-eb742c512abf");
        public static readonly Guid APP_PAYMENTTERM_EMS_00 = new Guid("b0d93adc-60b0-4de4-837a-6e325732762e");
        public static readonly Guid APP_PAYMENTTERM_EMS_01 = new Guid("aafb93a7-1308-4d8e-98a5-1ebbff775fe1");
        public static readonly Guid APP_PAYMENTTERM_EMS_1 = new Guid("0cb51f13-adab-4c80-8b1a-39d0f6ef90f5");
        public static readonly Guid APP_PAYMENTTERM_EMS_10 = new Guid("21f8cf33-e18f-409a-8691-3af052c944f3");
        public static readonly Guid APP_PAYMENTTERM_EMS_120Net = new Guid("ec5cf3c7-df3e-4843-857d-12ffd946fbc3");
        public static readonly Guid APP_PAYMENTTERM_EMS_14 = new Guid("5a937083-07a9-473c-a233-8a57d64a6f26");
        public static readonly Guid APP_PAYMENTTERM_EMS_15 = new Guid("dc3dea56-b521-4fa7-aa02-686dd1f7860d");
        public static readonly Guid APP_PAYMENTTERM_EMS_1P = new Guid("c47a51ed-8ebf-4527-9acf-4d3d637c5886");
        public static readonly Guid APP_PAYMENTTERM_EMS_2 = new Guid("a668c30a-fa45-4524-90fc-5e291f7b0567");
        public static readonly Guid APP_PAYMENTTERM_EMS_20 = new Guid("b205c5b9-4a8e-46fd-8238-49d8affa8014");
        public static readonly Guid APP_PAYMENTTERM_EMS_21 = new Guid("dc3e46e5-bcfd-4144-b500-31b4d86a3d15");
        public static readonly Guid APP_PAYMENTTERM_EMS_25 = new Guid("054b4953-21d7-41d1-abb8-890198bc857c");
        public static readonly Guid APP_PAYMENTTERM_EMS_28 = new Guid("33c0104a-b319-4b13-8d35-405aa29147b3");
        public static readonly Guid APP_PAYMENTTERM_EMS_2P = new Guid("fdfc3bc0-3f60-4040-84b7-62c328468e16");
        public static readonly Guid APP_PAYMENTTERM_EMS_3 = new Guid("14acd919-05c6-4f68-8c2a-f0599514685f");
        public static readonly Guid APP_PAYMENTTERM_EMS_30 = new Guid("d4d9c499-37da-4275-a870-0897f1f40637");
        public static readonly Guid APP_PAYMENTTERM_EMS_30Net = new Guid("8eed5edc-eddd-4158-884a-d8b9aa29cf9e");
        public static readonly Guid APP_PAYMENTTERM_EMS_35 = new Guid("9c92e9bf-f823-4d32-8ac5-ffeb6a6e5009");
        public static readonly Guid APP_PAYMENTTERM_EMS_40 = new Guid("393d2ea7-8b87-49cf-8053-a9659eb40012");
        public static readonly Guid APP_PAYMENTTERM_EMS_45 = new Guid("531215c1-59e6-4d2a-9a7a-a7abb98662f4");
        public static readonly Guid APP_PAYMENTTERM_EMS_5 = new Guid("99eceece-c7e4-4a17-bf24-7445e2dfebe9");
        public static readonly Guid APP_PAYMENTTERM_EMS_50 = new Guid("48c05acd-ecbd-4741-ade8-9553c5701681");
        public static readonly Guid APP_PAYMENTTERM_EMS_55 = new Guid("09265e33-75cf-4889-a913-b659f6b82d57");
        public static readonly Guid APP_PAYMENTTERM_EMS_60 = new Guid("e42cc75b-e1eb-46ce-8724-05f9edb31630");
        public static readonly Guid APP_PAYMENTTERM_EMS_60Net = new Guid("1d7e6410-dfee-4eb5-8c10-381f3162fd4d");
        public static readonly Guid APP_PAYMENTTERM_EMS_7 = new Guid("d5ccbcb8-de9d-4fdb-89a1-481182f4a068");
        public static readonly Guid APP_PAYMENTTERM_EMS_90 = new Guid("bd3d3d29-9d9c-490a-8bac-b1edef3786c6");
        public static readonly Guid APP_PAYMENTTERM_EMS_90Net = new Guid("833e8b38-b8c0-4456-85a9-bfc9932cf767");
        /// <summary>
        /// Purchase-order detail status and detail lot-status values. APP_PO_DETLOTSTATUS_CAT3 and
        /// APP_POCATEGORY_CAT3 are different Guids despite sharing a suffix.
        /// </summary>
        public static readonly Guid APP_PO_DETAILSTATUS_F = new Guid("288a37cf-495e-4873-8bd3-2cbea5425074");
        public static readonly Guid APP_PO_DETAILSTATUS_N = new Guid("5e29dae2-8d67-489f-9359-ac9b37cbe1d8");
        public static readonly Guid APP_PO_DETAILSTATUS_P = new Guid("ba4714af-1530-4a27-8ad3-c93abbc8b81d");
        public static readonly Guid APP_PO_DETAILSTATUS_X = new Guid("1d14b330-f2e5-4ef1-9280-6ef3b186809f");
        public static readonly Guid APP_PO_DETLOTSTATUS_CAT3 = new Guid("27a5a39a-8529-4088-9961-a757dc88cc3c");
        public static readonly Guid APP_PO_DETLOTSTATUS_PDG = new Guid("c9f548ab-fad4-41db-82b6-935b63b652b4");
        public static readonly Guid APP_PO_DETLOTSTATUS_REL = new Guid("eca1f22c-f9e3-465a-b7ac-afd22e8896a3");
        /// <summary>
        /// Purchase-order category, class and type identifiers.
        /// </summary>
        public static readonly Guid APP_POCATEGORY_CAT3 = new Guid("5f4494b9-7d99-4f89-9f88-3742fd07f15c");
        public static readonly Guid APP_POCATEGORY_INT = new Guid("dc0bdb1c-5030-4e07-8c96-6d192018f092");
        public static readonly Guid APP_POCATEGORY_RES = new Guid("5aa55dbb-7c38-46b0-97bc-d89ab3b2ed17");
        public static readonly Guid APP_POCLASS_CLASS1 = new Guid("63d28d02-6901-4283-a159-39595d5ff888");
        public static readonly Guid APP_POCLASS_CLASS2 = new Guid("8e154cd7-59d5-45d7-8a95-0fca50fe9d3d");
        public static readonly Guid APP_POCLASS_CLASS3 = new Guid("25386f64-368b-4d30-a3be-ee641e11eb26");
        public static readonly Guid APP_POCLASS_P = new Guid("6c809f6e-4a78-4440-b5cc-64ed333744b3");
        public static readonly Guid APP_POTYPE_PO = new Guid("f4ab0d94-a118-4da8-ac5a-735ed6735de0");
        public static readonly Guid APP_POTYPE_PR = new Guid("8854fbad-dc63-45ff-b0e6-72b0faa4a05d");
        /// <summary>
        /// Three product-status values, then the product category, class and group families.
        /// </summary>
        public static readonly Guid APP_PROD_STATUS_GMP = new Guid("1cb5af80-8e35-4dae-b455-ef71c0cc0477");
        public static readonly Guid APP_PROD_STATUS_PLT = new Guid("cec838a9-9389-4700-aa59-a2427d43efff");
        public static readonly Guid APP_PROD_STATUS_STD = new Guid("dcea1b26-75e9-4ba9-8be8-fc9a0ae2c86d");
        public static readonly Guid APP_PRODUCTCATEGO_CDKIT = new Guid("5bc26100-57d7-4cd8-a1c3-63c6473160a7");
        public static readonly Guid APP_PRODUCTCATEGO_CDT = new Guid("d4961f0a-fc9a-4131-8a8d-43eb1e40f072");
        public static readonly Guid APP_PRODUCTCATEGO_CHR = new Guid("8483c8e0-1cae-4326-b70f-33a67f3d5cf9");
        public static readonly Guid APP_PRODUCTCATEGO_COMP = new Guid("d1aa9a81-4441-4e38-91ba-7e08f21de568");
        public static readonly Guid APP_PRODUCTCATEGO_HWHR = new Guid("93b38e11-3e9d-4b0c-a140-62a68f583818");
        public static readonly Guid APP_PRODUCTCATEGO_INTCHR = new Guid("457708e3-ca55-4c5c-a7d1-aa453b6ec0b7");
        public static readonly Guid APP_PRODUCTCATEGO_LIC = new Guid("a0c9c64a-eab9-462d-a7f4-20067e4af350");
        public static readonly Guid APP_PRODUCTCATEGO_RET = new Guid("38128ba9-597e-4fac-905e-35b6f1e29208");
        public static readonly Guid APP_PRODUCTCATEGO_SERV = new Guid("c20eb928-4b73-4331-a9e2-3396e6a6347f");
        public static readonly Guid APP_PRODUCTCLASS_CLASS1 = new Guid("9bf7f36c-7cee-467c-a4ca-6e0d492acebc");
        public static readonly Guid APP_PRODUCTCLASS_CLASS2 = new Guid("68d72eb3-f02f-4344-8389-fd7c30cbc07a");
        public static readonly Guid APP_PRODUCTCLASS_CLASS3 = new Guid("00420717-bd70-44af-9af1-0af4182720a7");
        public static readonly Guid APP_PRODUCTGROUP_ACTI = new Guid("96cae5d9-8df7-40c9-a2ee-484cc749fa7f");
        public static readonly Guid APP_PRODUCTGROUP_EXPE = new Guid("b579c343-4954-4ecf-956f-9d72596ea806");
        public static readonly Guid APP_PRODUCTGROUP_FEES = new Guid("3bb0deb7-bd52-492e-b990-ba10e6213360");
        public static readonly Guid APP_PRODUCTGROUP_HARD = new Guid("aa56d955-584c-437e-90cd-d127ea3a512b");
        public static readonly Guid APP_PRODUCTGROUP_KEYS = new Guid("ef6d3f25-dc43-465f-a306-c7bf467681b5");
        public static readonly Guid APP_PRODUCTGROUP_LICE = new Guid("9e5d3b1e-52c7-4435-84f0-1b8dd35caabe");
        public static readonly Guid APP_PRODUCTGROUP_PAYM = new Guid("4cc7362c-83ba-490f-85eb-44958267d2cc");
        public static readonly Guid APP_PRODUCTGROUP_SOFT = new Guid("a266d82d-467f-4685-9406-762d663dde93");
        /// <summary>
        /// APP_PRODUCTSTATUS_ has a single member, CUR.
        /// </summary>
        public static readonly Guid APP_PRODUCTSTATUS_CUR = new Guid("d31d8ce6-1ab6-40b5-8fba-3fafe72a5313");
        /// <summary>
        /// The only public Guid field declared without readonly, so any code can assign it and
        /// every later reader in the process sees the new value. It starts equal to the ClassID
        /// entry of ProjectGCCTS. Because Guid is a struct, the dictionary holds its own copy, and
        /// assigning this field leaves that entry unchanged.
        /// </summary>
        public static Guid APP_PROJECTCLASS = new Guid("81b3b936-63a8-4d3b-87c8-e3b56269138b");
        /// <summary>
        /// Six project-status values and one project type.
        /// </summary>
        public static readonly Guid APP_PROJECTSTATUS_CANC = new Guid("05645e8e-ca8d-4596-aeac-304b5297cc72");
        public static readonly Guid APP_PROJECTSTATUS_CLOS = new Guid("424977a8-f98f-4a60-a393-0e90b7a34d06");
        public static readonly Guid APP_PROJECTSTATUS_INPR = new Guid("84b760ad-a727-4710-bbde-6c11df9dee5f");
        public static readonly Guid APP_PROJECTSTATUS_PRES = new Guid("d0ce32eb-fb2a-4cbc-97ce-e99f4f0dda3e");
        public static readonly Guid APP_PROJECTSTATUS_PROJECTHOLD = new Guid("b69efb66-fe62-4d41-aceb-4650bd46349f");
        public static readonly Guid APP_PROJECTSTATUS_PROJECTOPEN = new Guid("5f3458d5-f2de-4524-ad54-53144fdb3289");
        public static readonly Guid APP_PROJECTTYPE_INCIDENT = new Guid("d2f36efd-9f35-4497-9464-f52c05fcc040");
        /// <summary>
        /// Seven purchase-order status values named by letter.
        /// </summary>
        public static readonly Guid APP_PURCHASEORDERST_B = new Guid("711390d6-dc0a-4795-a0e8-46b76abf7c36");
        public static readonly Guid APP_PURCHASEORDERST_M = new Guid("ed1c099a-fc53-4f95-a340-b6da2b6ce185");
        public static readonly Guid APP_PURCHASEORDERST_O = new Guid("b6d03b7f-5a5b-43cc-b5ac-ba89ad7840b7");
        public static readonly Guid APP_PURCHASEORDERST_P = new Guid("e4b831cc-fbd8-42ff-98bd-e0b7f36ac3d7");
        public static readonly Guid APP_PURCHASEORDERST_PP = new Guid("d27a914f-1a44-4642-9b1a-14ea2d63285e");
        public static readonly Guid APP_PURCHASEORDERST_Q = new Guid("4453e1ed-46ce-4f9e-ad71-32e61d5440f6");
        public static readonly Guid APP_PURCHASEORDERST_X = new Guid("80562abd-71aa-4885-94b1-932b6571d680");
        /// <summary>
        /// Three replenishment values, names as written.
        /// </summary>
        public static readonly Guid APP_REPLENISHEMENT_MAN = new Guid("8a3839de-d0e9-45cd-ae22-e51568206e10");
        public static readonly Guid APP_REPLENISHEMENT_MIN_MAX = new Guid("c1c6e8af-4b6c-4ea5-a110-a0497e50d82d");
        public static readonly Guid APP_REPLENISHEMENT_SCHED = new Guid("6f8dec7e-d9aa-4938-bb2b-63208167a32c");
        /// <summary>
        /// Ten restriction codes named by letter.
        /// </summary>
        public static readonly Guid APP_RESTRIC_CODES_B = new Guid("e887ee1b-a052-48c8-ac3b-5ca62280a3d3");
        public static readonly Guid APP_RESTRIC_CODES_D = new Guid("7becb6e4-3f7e-4c15-93d3-3fe054ac26d0");
        public static readonly Guid APP_RESTRIC_CODES_F = new Guid("819b2f64-6a00-4ab6-8ea0-994e441ece6d");
        public static readonly Guid APP_RESTRIC_CODES_G = new Guid("275085a4-61e7-4794-a965-f7faf437d6b8");
        public static readonly Guid APP_RESTRIC_CODES_K = new Guid("927ab26c-7f7b-475f-82cf-7ef5d0c5d35c");
        public static readonly Guid APP_RESTRIC_CODES_M = new Guid("3b94a6ed-f0d1-40cb-a334-bab586e479fb");
        public static readonly Guid APP_RESTRIC_CODES_P = new Guid("2518dcc3-7487-4464-a427-307de5cf46ff");
        public static readonly Guid APP_RESTRIC_CODES_R = new Guid("11c9938d-cf7e-4551-96fb-256f60514974");
        public static readonly Guid APP_RESTRIC_CODES_S = new Guid("1946c254-fa8b-40f1-b0ea-65b2f15c793a");
        public static readonly Guid APP_RESTRIC_CODES_T = new Guid("cac14351-3635-4ef2-9454-3b27b2ed14a0");
        /// <summary>
        /// Two routing-scaling values, distinct from every APP_BOM_SCALING_ value.
        /// </summary>
        public static readonly Guid APP_ROUTING_SCALING_0 = new Guid("ba25b558-e495-4956-9ebd-417b54dee484");
        public static readonly Guid APP_ROUTING_SCALING_1 = new Guid("a4f58fe7-1348-4c0b-9d99-464c93adf489");
        /// <summary>
        /// Sales-order category and class identifiers.
        /// </summary>
        public static readonly Guid APP_SALESORDERCATEG_INDI = new Guid("f984deff-092e-4c54-b20a-322dec56950a");
        public static readonly Guid APP_SALESORDERCATEG_PAYA = new Guid("675793ce-b578-45c0-82c4-298831fb87f6");
        public static readonly Guid APP_SALESORDERCATEG_RECE = new Guid("1a69c4ba-ae38-4ce3-bbd4-ebe46735ab2c");
        public static readonly Guid APP_SALESORDERCLASS_CONT = new Guid("ce139c9d-f8ba-48e7-9187-7aa4375a9f73");
        public static readonly Guid APP_SALESORDERCLASS_EXPE = new Guid("d624a5ef-5322-46a0-aca2-c413350cee40");
        public static readonly Guid APP_SALESORDERCLASS_PROD = new Guid("3aba80e5-32f8-49fd-8f5c-a29cb1ebcfee");
        public static readonly Guid APP_SALESORDERCLASS_SERV = new Guid("37d321d6-1cb9-4827-bd69-74d5c79e9e0b");
        /// <summary>
        /// Sample header group and type values, then two sample-status values.
        /// </summary>
        public static readonly Guid APP_SAMPLEHEADERGRP_PR = new Guid("cb30f515-e6f4-4d5e-99e0-a3c1bb7c1681");
        public static readonly Guid APP_SAMPLEHEADERGRP_QC = new Guid("400d9750-e30e-499a-b32b-c42bf75d7a00");
        public static readonly Guid APP_SAMPLEHEADERTYP_DE = new Guid("a1e04e3a-c1f5-4664-9fcf-3a397a85464a");
        public static readonly Guid APP_SAMPLEHEADERTYP_ST = new Guid("ddcff698-bc9f-4442-81e3-044c63eb0bf9");
        public static readonly Guid APP_SAMPLESTATUS_CLOSED = new Guid("b2c52c83-065c-43d2-8ee5-c04da4f657cc");
        public static readonly Guid APP_SAMPLESTATUS_OPEN = new Guid("594e4db8-b3f4-4f91-b216-2802cd51cc7f");
        /// <summary>
        /// Three shipping methods, then ship-via identifiers.
        /// </summary>
        public static readonly Guid APP_SHIPPINGMETHOD_METHOD1 = new Guid("739a1ac9-af06-4426-9691-33a509e4b572");
        public static readonly Guid APP_SHIPPINGMETHOD_METHOD2 = new Guid("233873b2-c40b-4076-953f-ae29c6e8f081");
        public static readonly Guid APP_SHIPPINGMETHOD_METHOD3 = new Guid("93629242-3be3-4cd9-bb0d-5db4917fd8e2");
        public static readonly Guid APP_SHIPVIA_DHL = new Guid("6b2d73cb-1b45-4c5f-a1e7-e118b87962b9");
        public static readonly Guid APP_SHIPVIA_FEDEX = new Guid("f6791b6c-c82a-48b5-b8ff-c674f487c4cf");
        public static readonly Guid APP_SHIPVIA_GoJit = new Guid("235cf13c-d091-4b26-975c-ef107fb0b61c");
        public static readonly Guid APP_SHIPVIA_PORU = new Guid("a6158c2a-f43b-4be8-a1a3-f3f4d5f8d03e");
        public static readonly Guid APP_SHIPVIA_UPS = new Guid("95571141-ccff-4fc7-9a6b-b43b44cd8e6e");
        /// <summary>
        /// Same Guid as the TypeID_FK entry of SocietyGCCTS; the literals differ only in letter
        /// case.
        /// </summary>
        public static readonly Guid APP_SOCIETY = new Guid("134B6F7B-37D8-4C3B-A339-7FBA01210A67");
        /// <summary>
        /// Four society-status values.
        /// </summary>
        public static readonly Guid APP_SOCIETYSTATUS_CLAC = new Guid("de3e0bb4-d63c-458e-9279-673e90dfd1ed");
        public static readonly Guid APP_SOCIETYSTATUS_CLIN = new Guid("d4548e73-3aa7-45d9-959c-fd08675dce21");
        public static readonly Guid APP_SOCIETYSTATUS_PERD = new Guid("a6d334b3-0da5-4762-820b-da61739d7cd6");
        public static readonly Guid APP_SOCIETYSTATUS_PROS = new Guid("6fb1c5c4-d9ff-4ac7-8b3c-83c24b948a48");
        /// <summary>
        /// Six sales-order document types. See the note on APP_DOCTYPE_: shared suffixes, different
        /// Guids.
        /// </summary>
        public static readonly Guid APP_SODOCTYPE_CM = new Guid("303310e2-3793-4723-ad54-f605d8d9024f");
        public static readonly Guid APP_SODOCTYPE_INV = new Guid("9553e851-239a-4ef5-8c24-8a0c4d1ec784");
        public static readonly Guid APP_SODOCTYPE_OC = new Guid("ee0ebb59-42c8-4749-8ece-93e37242052c");
        public static readonly Guid APP_SODOCTYPE_PL = new Guid("3571619b-d65b-48b6-ae46-217ce9598655");
        public static readonly Guid APP_SODOCTYPE_PS = new Guid("b3021795-dc67-44bb-a533-dd23bde3cc55");
        public static readonly Guid APP_SODOCTYPE_TSD = new Guid("8cd8ad4d-de0a-4d65-9cf2-3ae361e8db1e");
        /// <summary>
        /// Seven sales-order status values.
        /// </summary>
        public static readonly Guid APP_SOSTATUS_CANCEL = new Guid("3c9800e5-2f4e-45fc-8f72-7a638d25f2f5");
        public static readonly Guid APP_SOSTATUS_CREDIT = new Guid("c61cce1b-582c-41f5-89ed-356ce5bd76a9");
        public static readonly Guid APP_SOSTATUS_HOLD = new Guid("25fbf99b-863d-4b10-975c-ac55b31c3e60");
        public static readonly Guid APP_SOSTATUS_INVOICED = new Guid("a286d447-77cd-4db6-8684-38096899fcb5");
        public static readonly Guid APP_SOSTATUS_NEW = new Guid("1e77acf1-50be-451e-be64-704dc3a4646b");
        public static readonly Guid APP_SOSTATUS_OPEN = new Guid("57a49d65-3cf2-4da4-a480-97dae30030e4");
        public static readonly Guid APP_SOSTATUS_PAID = new Guid("0d553976-c1a7-4eef-8e92-e001acf10019");
        /// <summary>
        /// Four source-system identifiers.
        /// </summary>
        public static readonly Guid APP_SOURCESYS_DATAWHSE = new Guid("9d0f6291-cfa0-4597-8c35-afc0ebbafc22");
        public static readonly Guid APP_SOURCESYS_LEMS = new Guid("4d8f827d-adb8-4f04-b069-28ecf9ed7d10");
        public static readonly Guid APP_SOURCESYS_SOL = new Guid("8fcb3a71-cf6a-4f20-b15e-a1e27ed6524f");
        public static readonly Guid APP_SOURCESYS_UNIX = new Guid("8850d1fe-e278-4d62-ab60-86f3ee8a61e0");
        /// <summary>
        /// APP_SPECIFCLASS, APP_SPECIFTYPE, APP_SPECIFCATEG and APP_SPECIFGROUP hold the same Guids
        /// as the ClassID, TypeID, CategorieID and GroupID entries of SpecificationGCCTS. Each
        /// dictionary entry is a separate copy, so editing one literal means editing its partner to
        /// keep them equal.
        /// </summary>
        public static readonly Guid APP_SPECIFCLASS = new Guid("c1b87b30-8e45-45a3-b6c5-8f6be8405371");
        public static readonly Guid APP_SPECIFTYPE = new Guid("3b641194-d6fb-4601-945b-052cf51de42f");
        public static readonly Guid APP_SPECIFCATEG = new Guid("22271a5b-91c5-4b5a-81e5-45b0202012f3");
        /// <summary>
        /// Five specification-category values, then five specification-group values after
        /// APP_SPECIFGROUP.
        /// </summary>
        public static readonly Guid APP_SPECIFCATEG_ACT = new Guid("6d163134-7501-4e9f-a230-a0f7b66bfb8d");
        public static readonly Guid APP_SPECIFCATEG_CONT = new Guid("a81daf2d-b2ab-4862-82ee-e54d4881cbef");
        public static readonly Guid APP_SPECIFCATEG_DESC = new Guid("406b5e27-4d28-40b7-851d-fff230671ff1");
        public static readonly Guid APP_SPECIFCATEG_GLOB = new Guid("b680cbf9-f6d0-476e-94fb-fb7a6b54bdbe");
        public static readonly Guid APP_SPECIFCATEG_GUAR = new Guid("9c0dd691-194e-4e87-a240-b03fa34fc812");
        public static readonly Guid APP_SPECIFGROUP = new Guid("ab08d824-c495-425f-8720-97ece0e98e31");
        public static readonly Guid APP_SPECIFGROUP_COMM = new Guid("c4dadeff-78e0-498f-b1e1-71a8d2914bf1");
        public static readonly Guid APP_SPECIFGROUP_FINL = new Guid("72aee03a-7fce-47fe-b04d-29b0c693e0ab");
        public static readonly Guid APP_SPECIFGROUP_MP = new Guid("a5b5f8e7-1e04-4431-9029-c1ae75f8e8e7");
        public static readonly Guid APP_SPECIFGROUP_PROD = new Guid("872eca31-c159-4287-8d8d-c071eae1834e");
        public static readonly Guid APP_SPECIFGROUP_QLTY = new Guid("61b6780d-bf10-4326-ac47-9f30db1ea42a");
        /// <summary>
        /// Twelve task-status identifiers. They reuse most lot-status suffixes and add NVAL and
        /// VAL, but no value equals an APP_LOTSTATUS_ value.
        /// </summary>
        public static readonly Guid APP_TASK_STATUS_AVAIL = new Guid("98008af7-ecba-4470-a1cc-39137d38494d");
        public static readonly Guid APP_TASK_STATUS_CL = new Guid("c679829d-511c-432c-ac48-fbe8835647be");
        public static readonly Guid APP_TASK_STATUS_HLD = new Guid("c874881e-abf5-4ecb-a734-d22dca77e3c3");
        public static readonly Guid APP_TASK_STATUS_NVAL = new Guid("39ddfa9b-b700-41cc-b76a-e27f8095ca10");
        public static readonly Guid APP_TASK_STATUS_OBS = new Guid("19db6419-ee4e-4b18-9b6c-f0bb31edc80f");
        public static readonly Guid APP_TASK_STATUS_PL = new Guid("5fe94b37-2422-44d5-a218-c0fee454f375");
        public static readonly Guid APP_TASK_STATUS_QI = new Guid("62c89374-685e-4f07-8eec-cb6ec4ebbc0d");
        public static readonly Guid APP_TASK_STATUS_RP = new Guid("d7871de7-5097-4d62-a27d-f6f83bc955ea");
        public static readonly Guid APP_TASK_STATUS_SALES = new Guid("450b9de4-bce0-4e73-a546-99c9aa906d62");
        public static readonly Guid APP_TASK_STATUS_STG = new Guid("333e3e02-dd1b-45d5-8c7f-29aa7347c95c");
        public static readonly Guid APP_TASK_STATUS_VAL = new Guid("5cf30afe-eadf-4811-9a4a-3bd6d2c0e48f");
        public static readonly Guid APP_TASK_STATUS_WIP = new Guid("d16468e1-30cf-428e-b397-7e1d080d25cd");
        /// <summary>
        /// APP_TRANSTATUS equals the StatusID_FK entry of InventoryBatchGCCTS. The six
        /// APP_TRANSTATUS_ values after it are distinct from it.
        /// </summary>
        public static readonly Guid APP_TRANSTATUS = new Guid("6ee2009c-b72d-4310-8023-eae87e1d841c");
        public static readonly Guid APP_TRANSTATUS_HOLD = new Guid("b835aeb5-ffc2-4a62-af1f-39b7577e7678");
        public static readonly Guid APP_TRANSTATUS_OPEN = new Guid("ac3262cd-23ed-4443-ba8e-e3c0b7d1f5e6");
        public static readonly Guid APP_TRANSTATUS_PDG = new Guid("f73a327f-ccb0-4888-9f3f-ffd5b51a647e");
        public static readonly Guid APP_TRANSTATUS_PROC = new Guid("7ad62819-72aa-4d62-bdb3-326be9eb4b96");
        public static readonly Guid APP_TRANSTATUS_REL = new Guid("a95c14d5-df70-4fde-b86d-1957dda06799");
        public static readonly Guid APP_TRANSTATUS_TRANS = new Guid("58d8e804-dd35-4cfe-b149-fed83d83ccfb");
        /// <summary>
        /// Nine unit-group identifiers, names as written.
        /// </summary>
        public static readonly Guid APP_UNITGRP_AREA = new Guid("801b9df5-e861-457f-84f7-3087c17cac5c");
        public static readonly Guid APP_UNITGRP_CONC = new Guid("e68aea77-4ad2-4527-8828-95e736b66a64");
        public static readonly Guid APP_UNITGRP_DURATION = new Guid("ebdf7498-4cfe-4b6f-b472-349cef32b39a");
        public static readonly Guid APP_UNITGRP_LENGHT = new Guid("a604c995-6260-4582-bee7-6150dadafb7a");
        public static readonly Guid APP_UNITGRP_MASS = new Guid("2986374d-55d7-4a79-a11e-7b36484762a0");
        public static readonly Guid APP_UNITGRP_PACKAGING = new Guid("2db81009-120f-4d27-b67f-eda0e65fd0c5");
        public static readonly Guid APP_UNITGRP_TEMP = new Guid("007a9a52-e95c-474f-ae7f-b02812f9ff32");
        public static readonly Guid APP_UNITGRP_UNIX = new Guid("9d843c6b-b1d5-4e69-a984-f939cf70b12d");
        public static readonly Guid APP_UNITGRP_VOL = new Guid("48b85f25-99a8-44a4-88f7-dbde7a939f29");
        /// <summary>
        /// Eleven validation-rule identifiers. Their names combine VAL, RES and CMT with AND or OR,
        /// but each combination is its own Guid. Nothing here derives a combined value from the
        /// single ones, so VAL_RES_AND has no relation in code to VAL or RES.
        /// </summary>
        public static readonly Guid APP_VALIDATE_RESULT_CMT = new Guid("b369015b-cc5a-4e69-9dd0-4b9211af376c");
        public static readonly Guid APP_VALIDATE_RESULT_RES = new Guid("26c298a6-bad4-4532-927f-f1c0d331beec");
        public static readonly Guid APP_VALIDATE_RESULT_RES_CMT_AND = new Guid("8dcbe9a5-33ca-4ee0-a1a0-6a3e951785cb");
        public static readonly Guid APP_VALIDATE_RESULT_RES_CMT_OR = new Guid("b1372651-71cc-4432-bcab-da139f659143");
        public static readonly Guid APP_VALIDATE_RESULT_VAL = new Guid("2dfd8f2f-66cc-41a9-b72b-1bdb3d6c4ec9");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_CMT_AND = new Guid("a5bc011d-deae-4c6c-8967-95499b38d66b");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_CMT_OR = new Guid("1a6f34aa-734f-4150-b9b0-2d83c311a6da");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_RES_AND = new Guid("69901b85-3f52-45ab-859c-5adc2948194c");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_RES_CMT_AND = new Guid("5eb0bc20-1ab1-464e-a8f5-57442ea2b121");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_RES_CMT_OR = new Guid("3628551b-d224-4128-89e0-2e60fbbf1e58");
        public static readonly Guid APP_VALIDATE_RESULT_VAL_RES_OR = new Guid("6622c866-24dc-4dc3-8b90-14d6fb78f4c8");
        /// <summary>
        /// Three validation-feedback values, BEEP, COLOR and MESSAGE.
        /// </summary>
        public static readonly Guid APP_VALIDATEFEEDBAC_BEEP = new Guid("ab693e4a-ce64-4e11-8263-3760921729dc");
        public static readonly Guid APP_VALIDATEFEEDBAC_COLOR = new Guid("6ca0fef5-4875-428d-bf24-bda3cfa4ce53");
        public static readonly Guid APP_VALIDATEFEEDBAC_MESSAGE = new Guid("c18059ad-d35c-420f-b570-ddc110237e57");
        /// <summary>
        /// Seven warehouse-type values.
        /// </summary>
        public static readonly Guid APP_WHTYPE_ADJUST = new Guid("cc7b0a11-7d51-4e61-9740-20a20033d133");
        public static readonly Guid APP_WHTYPE_DIST = new Guid("19fa7a64-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_WHTYPE_INTERCO = new Guid("dc53e39c-f535-46f7-9f56-55d4ba59846d");
        public static readonly Guid APP_WHTYPE_INTERDEP = new Guid("474b3eac-1000-41fa-be18-1400c4afa793");
        public static readonly Guid APP_WHTYPE_MANUFAC = new Guid("19fa7a65-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_WHTYPE_SHPFLR = new Guid("19fa7a66-c0e0-11d4-bff0-0080c7423e27");
        public static readonly Guid APP_WHTYPE_SUB = new Guid("9b436234-2ab8-11d5-a885-00508b5c29c8");
        /// <summary>
        /// Three work-order classes, then four entity-status values.
        /// </summary>
        public static readonly Guid APP_WOCLASS_FCST = new Guid("fba01dc5-6be1-4450-8f87-4ef1aa73e2fb");
        public static readonly Guid APP_WOCLASS_ORD = new Guid("eac78d6b-f47d-4911-a99e-ef8b4e6189b3");
        public static readonly Guid APP_WOCLASS_ORDFCST = new Guid("675deb6a-eb3d-4e72-b4e9-ae991b83d4a1");
        public static readonly Guid APP_ENTITYSTATUS_PLANNED = new Guid("fd52438a-095b-4c52-a719-2cd6e6840744");
        public static readonly Guid APP_ENTITYSTATUS_ENABLED = new Guid("d8987a42-ae24-4074-96b7-00f65c426b0d");
        public static readonly Guid APP_ENTITYSTATUS_HOLD = new Guid("f84c8078-8fa8-4d5f-b9fc-f757d3a31a76");
        public static readonly Guid APP_ENTITYSTATUS_ACTIVATED = new Guid("d934ff9d-27b1-44b9-80a9-b227779b7ab8");
        /// <summary>
        /// Sample status identifiers in four families: header QA, header WIP, detail QA and detail
        /// WIP. The same letter means different Guids in different families;
        /// SAMPLE_HEADER_QASTATUS_C and SAMPLE_DETAIL_QASTATUS_C differ, for instance, so the
        /// family has to be known before comparing.
        /// </summary>
        public static readonly Guid SAMPLE_HEADER_QASTATUS_C = new Guid("D17092AB-20A3-4E15-88FC-D33C2D4896A0");
        public static readonly Guid SAMPLE_HEADER_QASTATUS_O = new Guid("AE0D1E86-8658-4D63-8563-19FAB6FFE72E");
        public static readonly Guid SAMPLE_HEADER_WIPSTATUS_C = new Guid("C846BAE4-D4A4-4995-A7D7-0AFDDB38A603");
        public static readonly Guid SAMPLE_HEADER_WIPSTATUS_W = new Guid("9349849C-9CDE-4D82-A30A-591F3DC97EAE");
        public static readonly Guid SAMPLE_HEADER_WIPSTATUS_O = new Guid("1C2ABA38-89B2-432D-857D-83B9F0C7D4CC");
        public static readonly Guid SAMPLE_DETAIL_QASTATUS_C = new Guid("88f07c39-51d4-49d3-a81a-7712824dbb4b");
        public static readonly Guid SAMPLE_DETAIL_QASTATUS_W = new Guid("4c6755bf-1c13-433d-a6be-482a2d70a3d0");
        public static readonly Guid SAMPLE_DETAIL_QASTATUS_O = new Guid("2ae49175-d9fa-4587-b2f9-2aa9e0b275d8");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_AN = new Guid("078cfaac-cbcd-4cd2-b769-d89cbd4369f7");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_C = new Guid("c2aa5186-fe8a-4d14-b577-9d53d9601bee");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_H = new Guid("7378b0de-fc58-4b7c-953b-1a99ea6a4a72");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_N = new Guid("ac51621a-0a50-4f4b-8564-16e0c4b3fc29");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_O = new Guid("f5c0a536-36f3-4097-8bcb-8d31bd1452ab");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_V = new Guid("b4374d73-0480-4cdf-a688-9ac1cf1251f2");
        public static readonly Guid SAMPLE_DETAIL_WIPSTATUS_W = new Guid("e1be5341-f008-4b30-a360-ab280587427c");
/// <summary>
/// Five timesheet-status values followed by three timesheet-hour status values.
/// </summary>
public static readonly Guid APP_TIMESHEETSTATUS_OPEN = new Guid("b2a43972-1fc3-4599-ad62-26fee6eb579d");
        public static readonly Guid APP_TIMESHEETSTATUS_SUBMITTED = new Guid("63d0bd54-92ad-4113-a276-95358ae135d7");
        public static readonly Guid APP_TIMESHEETSTATUS_REJECTED = new Guid("6d68473a-9117-41d1-8da3-4d4780847226");
        public static readonly Guid APP_TIMESHEETSTATUS_REVIEWED = new Guid("0cb7dcc0-3853-4571-b39b-f5ee2f169a7b");
        public static readonly Guid APP_TIMESHEETSTATUS_APPROVED = new Guid("1369952f-dd4d-465a-abe0-2da244336d44");
        public static readonly Guid APP_TIMESHEETHOURSTATUS_INVOICED = new Guid("5c41bd38-1f43-4e65-a032-d9578d09642b");
        public static readonly Guid APP_TIMESHEETHOURSTATUS_PENDING = new Guid("c31d3f16-3954-4fe4-815d-61bd465e9d20");
        public static readonly Guid APP_TIMESHEETHOURSTATUS_TOINVOICE = new Guid("f5283713-1b0e-44b4-a56c-0c5b2e367715");

        /// <summary>
        /// Three column sort-order values.
        /// </summary>
        public static readonly Guid APP_COLUMNSORTORDER_NONE = new Guid("1d7dd21b-604b-46bf-97fc-d2dd188d6e3f");
        public static readonly Guid APP_COLUMNSORTORDER_ASCENDING = new Guid("0d2b224d-ad5e-45bc-a7db-75f6aec57ba0");
        public static readonly Guid APP_COLUMNSORTORDER_DESCENDING = new Guid("960bd223-408f-4501-97d3-042f342a5f31");


        /// <summary>
        /// Three more APP_DATAFORMAT_ values, completing the family started with SQL, XML and WBK;
        /// none repeats those values.
        /// </summary>
        public static readonly Guid APP_DATAFORMAT_UTF8 = new Guid("97b21b5e-fd1d-489b-8265-d6018c8341ad");
        public static readonly Guid APP_DATAFORMAT_BIN = new Guid("c2a906f3-83f3-42fb-a030-58f60ab5e316");
        public static readonly Guid APP_DATAFORMAT_DIAG = new Guid("2eb00c48-7be0-4bd7-aecd-2493f61ef80c");
        /// <summary>
        /// Two format values, MLST and SLST.
        /// </summary>
        public static readonly Guid APP_FORMAT_MLST = new Guid("5f605ddb-a930-48cc-baca-46db317072fd");
        public static readonly Guid APP_FORMAT_SLST = new Guid("285953b6-b3d2-46d0-9092-58344afaf44c");
        /// <summary>
        /// Twelve LISTS_LISTVALUES_ identifiers, EDI through SYS.
        /// </summary>
        public static readonly Guid LISTS_LISTVALUES_EDI = new Guid("DA5730DB-71C9-420A-BEDA-EC2E0BB1340B");
        public static readonly Guid LISTS_LISTVALUES_EDI864 = new Guid("263951D3-B2C5-42F6-94E2-6871528E8D9A");
        public static readonly Guid LISTS_LISTVALUES_EQUIP = new Guid("5C415517-6C11-4CF4-8700-2DCD421D599B");
        public static readonly Guid LISTS_LISTVALUES_FIN = new Guid("CEB74BCD-90F5-4157-94BD-4D9DC5FC4B48");
        public static readonly Guid LISTS_LISTVALUES_INV = new Guid("647DCB70-44FA-49C5-BAEA-0F0BC8DE7A44");
        public static readonly Guid LISTS_LISTVALUES_PROD = new Guid("85E5253E-0967-4489-AB50-76F2FFB79682");
        public static readonly Guid LISTS_LISTVALUES_QC = new Guid("DF77C2B2-83F2-4F59-A159-CD6568F4FF3D");
        public static readonly Guid LISTS_LISTVALUES_REC = new Guid("0ECFE0B8-4CB5-42E3-8780-D12D37C151E2");
        public static readonly Guid LISTS_LISTVALUES_SALES = new Guid("52A99E82-DADD-4281-AE71-A03B9D08A552");
        public static readonly Guid LISTS_LISTVALUES_SCH = new Guid("5F05D863-A946-4F69-BA57-0FF70EC5122E");
        public static readonly Guid LISTS_LISTVALUES_SHIP = new Guid("B4FD299C-C4D1-4E23-AE1A-A39A3CC7489D");
        public static readonly Guid LISTS_LISTVALUES_SYS = new Guid("7DADF944-437C-4BE6-82D2-0AEC4B77CFAD");
        /// <summary>
        /// Six LISTS_IESTATUS_ values. LISTS_IESTATUS_LISTVALUES_REC is a different Guid from
        /// LISTS_LISTVALUES_REC.
        /// </summary>
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_REC = new Guid("01407084-9D12-44E7-A544-7DAF4AE9D196");
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_IMP = new Guid("750D9557-4E50-47C6-B4C3-860BD8CB767A");
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_EXP = new Guid("5DBA69ED-5830-4272-8B06-5F869DDD79CA");
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_PRO = new Guid("10949A30-22C1-43B9-B138-C089B5D11AB4");
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_ERR = new Guid("4E277671-942F-44E5-8125-974CCF288735");
        public static readonly Guid LISTS_IESTATUS_LISTVALUES_ARC = new Guid("CEF1BEA7-27B3-4263-AB49-3AD80F5EE462");

        /// <summary>
        /// Menu-group Guids keyed by code strings of the form GPMN_ plus five digits. The
        /// collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException during class initialization and make IdRepository unusable. Repeated
        /// values are allowed: GPMN_00007 and GPMN_00008 map to one Guid, so a search by value
        /// finds two keys. Keys 00016 to 00021 are absent; the indexer throws KeyNotFoundException
        /// for them, while TryGetValue returns false. Keys compare ordinally and case-sensitively.
        /// </summary>
        public static Dictionary<string, Guid> GroupMenu = new Dictionary<string, Guid>()
        {
            {"GPMN_00001", Guid.Parse("241e292c-a676-410d-b794-e9230cdadefd")},
            {"GPMN_00002", Guid.Parse("b135cfb6-06be-4c23-9205-38e4fa006281")},
            {"GPMN_00003", Guid.Parse("82c6f0a7-0c78-4149-94d9-ee2627ac2439")},
            {"GPMN_00004", Guid.Parse("8bc166cd-84e6-4f5b-8ac7-6e312bdde07a")},
            {"GPMN_00005", Guid.Parse("decb57e1-f603-4d3c-9b68-05b7393ddc21")},
            {"GPMN_00006", Guid.Parse("f887a625-8e50-4f8b-9069-90488e1d8829")},
            {"GPMN_00007", Guid.Parse("2953cf4c-7037-4473-b685-95cd6d272291")},
            {"GPMN_00008", Guid.Parse("2953cf4c-7037-4473-b685-95cd6d272291")},
            {"GPMN_00009", Guid.Parse("659d7793-a679-4498-a011-69d2b6e147ba")},
            {"GPMN_00010", Guid.Parse("04f81f08-9e95-48d7-9fb7-09f72d9a16e6")},
            {"GPMN_00011", Guid.Parse("77001d95-7f41-4e49-811f-b63748a571bd")},
            {"GPMN_00012", Guid.Parse("85cc57bc-9d50-4af2-89e3-893d71303c29")},
            {"GPMN_00013", Guid.Parse("ab95eecf-d7e8-4c59-a364-1d86decc1601")},
            {"GPMN_00014", Guid.Parse("0ee6ddfa-5dc4-4201-9a1b-004af372d17e")},
            {"GPMN_00015", Guid.Parse("ee991afd-7a33-44d3-a4c6-a6c1c3c03626")},
            {"GPMN_00022", Guid.Parse("60d058d9-0e78-4bc6-8386-9a1eada4df88")},
            {"GPMN_00023", Guid.Parse("ffc34c70-05bc-452f-a950-5697ea74a5c9")},
            {"GPMN_00024", Guid.Parse("beab9786-05a3-4044-8773-84280d4f7a74")},
            {"GPMN_00025", Guid.Parse("ffdd8a4e-6351-4514-8b95-2c00111698e0")},
        };

        /// <summary>
        /// Two entries keyed by name. The indexer throws KeyNotFoundException for any other key,
        /// and lookup is case-sensitive, so "sql_systemboxadmin" is not found. Like every
        /// dictionary here, the field is public and writable.
        /// </summary>
        public static Dictionary<string, Guid> SystemLicenses = new Dictionary<string, Guid>()
        {
            {"sql_SystemBoxAdmin", Guid.Parse("adadadad-adad-adad-adad-adadadadadad")},
            {"sql_RR", Guid.Parse("ffffffff-ffff-ffff-ffff-ffffffffffff")}
        };

/// <summary>
/// Five Guids keyed GroupID, CategorieID, ClassID, TypeID and StatusID, spelled as written. This
/// dictionary and eight others use these bare keys, while InventoryBatchGCCTS, SocietyGCCTS and
/// EmployeeGCCTS add an _FK suffix. Code that reads several of these dictionaries with one key
/// string throws KeyNotFoundException on the other style. The ClassID entry equals the starting
/// value of APP_PROJECTCLASS.
/// </summary>
public static Dictionary<string, Guid> ProjectGCCTS = new Dictionary<string, Guid>()
        {
            {"GroupID", Guid.Parse("66f2e935-0330-43ed-a0c0-b098841bfe33") },
            {"CategorieID", Guid.Parse("aa4cf66c-02e8-415c-a82c-25f1f2f4c47d"
)            },
            {"ClassID", Guid.Parse("81b3b936-63a8-4d3b-87c8-e3b56269138b") },
            {"TypeID", Guid.Parse("3062777a-c562-4a3b-b479-b02929c1a256") },
            {"StatusID", Guid.Parse("358ebb27-35ef-468a-8d60-42099973a8d4") }
        };
        /// <summary>
        /// Uses the _FK key style. ClassID_FK equals APP_BATCHCLASS and StatusID_FK equals
        /// APP_TRANSTATUS. The Guids are copied into the dictionary, so replacing an entry here
        /// does not change those fields.
        /// </summary>
        public static Dictionary<string, Guid> InventoryBatchGCCTS = new Dictionary<string, Guid>()
        {
            {"GroupID_FK", Guid.Parse("68f26bf9-9091-4ceb-9d80-bcd28fe930ad" ) },
            {"CategorieID_FK", Guid.Parse("06e8b25d-2a3a-430e-8c47-67ca2f232317" ) },
            {"ClassID_FK", Guid.Parse("007d77fa-0892-417e-974c-b460688b1165"
)            },
            {"TypeID_FK", Guid.Parse("cfd471b6-3bb5-4fa5-a0fa-94cdce50e2f0"
)            },
            {"StatusID_FK", Guid.Parse("6ee2009c-b72d-4310-8023-eae87e1d841c") }
        };
        /// <summary>
        /// Uses the _FK key style. TypeID_FK equals APP_SOCIETY, written here in lower case.
        /// </summary>
        public static Dictionary<string, Guid> SocietyGCCTS = new Dictionary<string, Guid>()
        {
            {"GroupID_FK", Guid.Parse("f1b51445-bec9-4728-9347-4380e2a1ec6b") },
            {"CategorieID_FK", Guid.Parse("4144b139-5eee-480e-b690-036bc4ae52c6" ) },
            {"ClassID_FK", Guid.Parse("65fe1f19-072f-47e1-9d62-bfe76fb1dffe" ) },
            {"TypeID_FK", Guid.Parse("134b6f7b-37d8-4c3b-a339-7fba01210a67") },
            {"StatusID_FK", Guid.Parse("abed352f-e358-4ce4-8550-506c3dbd3670" ) }
        };

/// <summary>
/// Uses the _FK key style, with five entries.
/// </summary>
public static Dictionary<string, Guid> EmployeeGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID_FK", Guid.Parse("e4bb0cf7-8a30-48ac-948d-dca1a03ffee6" ) },
        {"CategorieID_FK", Guid.Parse("c54d3cc4-832b-4be9-b8ab-5e5e48d4e554" ) },
        {"ClassID_FK", Guid.Parse("fa7f4cff-89ec-481f-a4b0-451cb3fc29d6" )  },
        {"TypeID_FK", Guid.Parse("5ffe9f29-540c-4123-8441-7997081e38d7" ) },
        {"StatusID_FK" , Guid.Parse("580cd057-0e26-4c85-b12d-beef4a41a09c")}
        };

/// <summary>
/// Bare key style with five entries, so lookups of the _FK forms fail here.
/// </summary>
public static Dictionary<string, Guid> ProductGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("4b0870d8-41db-49d5-ae5a-6534012bf44d" )},
        {"CategorieID", Guid.Parse("e407468e-97cc-4b94-a2ee-bd9bbddc9560" )},
        {"ClassID", Guid.Parse("1b19f68d-6711-4d15-be93-edacad2a81fb" )},
        {"TypeID", Guid.Parse("146521ce-7649-4ac6-8d03-ba2b43365901" )},
        {"StatusID", Guid.Parse("8e2649b5-a509-415c-a14d-be5eac31abb3" )}
        };


/// <summary>
/// Four entries repeat APP_SPECIF fields: GroupID is APP_SPECIFGROUP, CategorieID is
/// APP_SPECIFCATEG, ClassID is APP_SPECIFCLASS and TypeID is APP_SPECIFTYPE. StatusID has no
/// matching APP_SPECIF field.
/// </summary>
public static Dictionary<string, Guid> SpecificationGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("ab08d824-c495-425f-8720-97ece0e98e31" ) },
        {"CategorieID", Guid.Parse("22271a5b-91c5-4b5a-81e5-45b0202012f3" ) },
        {"ClassID", Guid.Parse("c1b87b30-8e45-45a3-b6c5-8f6be8405371" ) },
        {"TypeID", Guid.Parse("3b641194-d6fb-4601-945b-052cf51de42f" ) },
        {"StatusID", Guid.Parse("f7d67984-6aa0-4532-8b20-bc07cbe0a99f" )}
        };

/// <summary>
/// Bare key style with five parsed values.
/// </summary>
public static Dictionary<string, Guid> ItemMasterGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("ef374bf8-58cc-4bcf-b27f-b96017131b20" )},
        {"CategorieID", Guid.Parse("735fd78f-66e3-422f-b254-f44b7e47d96d" )},
        {"ClassID", Guid.Parse("032f2958-9140-4168-87b0-ecc20ffed006" )},
        {"TypeID", Guid.Parse("2288f795-c1da-4801-b3c7-1d2af88936c5" )},
        {"StatusID", Guid.Parse("5090ac51-b1dc-4415-9460-80afc4a388ba")}
        };
       /// <summary>
       /// Only TypeID holds a parsed Guid. The other four keys are present with Guid.Empty, so the
       /// indexer returns a value for all five keys instead of throwing. The initializer lists
       /// TypeID first, but Dictionary enumeration order is not part of its contract, so the order
       /// keys come out in is not fixed.
       /// </summary>
       public static Dictionary<string, Guid> EquipmentGCCTS = new Dictionary<string, Guid>()
        {
        {"TypeID", Guid.Parse("51ac4744-ff8a-445e-885a-4c214f8ced5e") },
        {"GroupID", Guid.Empty},
        {"CategorieID", Guid.Empty},
        {"ClassID", Guid.Empty},
        {"StatusID", Guid.Empty }
        };

/// <summary>
/// StatusID is present with Guid.Empty, while the other four hold parsed values. The key exists, so
/// a StatusID lookup succeeds.
/// </summary>
public static Dictionary<string, Guid> EquipmentSiteGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("14f3cdd7-0d3e-40b0-ac2e-1464afeb0633") },
        {"CategorieID", Guid.Parse("b9fd1055-5fd8-4cb1-bc56-03e8f3a21896") },
        {"ClassID", Guid.Parse("9e2f185d-1e83-4d57-91ac-46ed793574a7" ) },
        {"TypeID", Guid.Parse("91a18043-5cb9-4130-98ba-517e1283e5f6" ) },
        {"StatusID", Guid.Empty }
        };

/// <summary>
/// Bare key style with five parsed values.
/// </summary>
public static Dictionary<string, Guid> SiteGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("fef37549-4f7c-48c5-b077-a15bf50eb21d" ) },
        {"CategorieID", Guid.Parse("a9540d97-b1c4-4c1a-9288-09d0762a24d8" ) },
        {"ClassID",  Guid.Parse("fb20d187-65e7-47d7-ae7f-e7290d22edd3") },
        {"TypeID", Guid.Parse("41c912f8-c0a9-11d4-9588-006008668dde")},
        {"StatusID", Guid.Parse("41f9c9c1-e40e-48fd-9585-f381dd28c567")}
        };

/// <summary>
/// Bare key style. MetaColumnsGroup is filled from identical literals.
/// </summary>
public static Dictionary<string, Guid> LotGCCTS = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("721edcef-9ed7-4f44-a605-350e00ed5751" )},
        {"CategorieID", Guid.Parse("6a8badd8-2211-4394-89fe-e444f18926a3" )},
        {"ClassID", Guid.Parse("1e3babde-5cd7-4a04-b678-2733ebd817c9" )},
        {"TypeID", Guid.Parse("e6044d0a-c6f4-4912-a1bf-1b69ce06dcc9" )},
        {"StatusID", Guid.Parse("de0abbbc-f22d-11d4-958a-006008668dde" )}
        };

/// <summary>
/// Same five key–value pairs as LotGCCTS, but a separate Dictionary instance. Adding, removing or
/// replacing an entry in one leaves the other unchanged, so the two match only while no code writes
/// to either.
/// </summary>
public static Dictionary<string, Guid> MetaColumnsGroup = new Dictionary<string, Guid>()
        {
        {"GroupID", Guid.Parse("721edcef-9ed7-4f44-a605-350e00ed5751" )},
        {"CategorieID", Guid.Parse("6a8badd8-2211-4394-89fe-e444f18926a3" )},
        {"ClassID", Guid.Parse("1e3babde-5cd7-4a04-b678-2733ebd817c9" )},
        {"TypeID", Guid.Parse("e6044d0a-c6f4-4912-a1bf-1b69ce06dcc9" )},
        {"StatusID", Guid.Parse("de0abbbc-f22d-11d4-958a-006008668dde" )}
        };

/// <summary>
/// Maps lower-case SQL type names to Guids. Lookup is ordinal and case-sensitive, so "INT" or
/// "NVarChar" is not found. Each name has its own Guid, and the 31 Guids here are exactly the keys
/// of GUIDToSqlDbType, so this table followed by GUIDToSqlDbType takes a name to its SqlDbType:
/// "nvarchar" gives SqlDbType.NVarChar, and "sql_variant" gives SqlDbType.Variant although the
/// names differ. The comma after the last pair is allowed by initializer syntax.
/// </summary>
public static Dictionary<string, Guid> SqlDbTypeToGUID = new Dictionary<string, Guid>
        {
        {"bigint" ,Guid.Parse("6db0bd5f-9e58-47bc-8ba3-37ce2ebfca9b" )},
        {"binary" ,Guid.Parse("192358f8-50b3-4105-9369-62aa3b98a54a" )},
        {"bit" ,Guid.Parse("d5b9013a-9580-4305-aa78-d4c7dae333c2" )},
        {"char" ,Guid.Parse("1ae72e74-2727-4e84-b16b-a0ee1cbff462" )},
        {"date" ,Guid.Parse("5f27797e-41f3-4657-99e1-0d84d4d00e65" )},
        {"datetime" ,Guid.Parse("0f8986c3-af00-4f17-b6c6-390c726a90e3" )},
        {"datetime2" ,Guid.Parse("8c74eb98-03df-494b-a857-cbbc76b577a1" )},
        {"datetimeoffset" ,Guid.Parse("497cb778-25f7-494a-b06b-950df2299ab8" )},
        {"decimal" ,Guid.Parse("d2ce64d5-26e3-4616-adfe-42fdbedea9df" )},
        {"float" ,Guid.Parse("8d837a42-6f9d-4dad-8778-89e49fa31a06" )},
        {"int" ,Guid.Parse("414bea66-e956-4088-8ac2-2e1d6a5c7326" )},
        {"image" ,Guid.Parse("d769cfd8-e61f-4460-9dc4-7dd528893c32" )},
        {"money" ,Guid.Parse("33990511-f24c-4a0f-bc8a-b1d3df2d9fda" )},
        {"nchar" ,Guid.Parse("d6ef3dbf-9eaa-40ee-bc6d-edb18eb3d7cb" )},
        {"ntext" ,Guid.Parse("526de76c-579a-4a4b-8555-43158628d36c" )},
        {"nvarchar" ,Guid.Parse("e5bbe5a1-0506-42cd-b885-eeff4939c7bf" )},
        {"real" ,Guid.Parse("b59f01a3-cbc1-4087-af4c-78b29d74f21c" )},
        {"smalldatetime" ,Guid.Parse("0b27a57c-5a1f-4f4b-9405-a5add27a35ab" )},
        {"smallint" ,Guid.Parse("0e4eb2f2-faaf-47ee-89e2-8085a5df99d2" )},
        {"smallmoney" ,Guid.Parse("3b399cab-b300-4ef8-92bc-09afa63f83c0" )},
        {"structured" ,Guid.Parse("0ca8ebcc-5dce-40ed-8c17-a5859adaf297" )},
        {"text" ,Guid.Parse("26b17960-7a9c-4350-9677-2eb642da4644" )},
        {"time" ,Guid.Parse("0f392d62-8a27-4003-83ec-e8fb31c6da66" )},
        {"timestamp" ,Guid.Parse("d78e06d4-3c58-4c6f-89f4-f1819a29ccfd" )},
        {"tinyint" ,Guid.Parse("9d58e5f9-57b1-4fe9-8b68-63f09b8d2e2b" )},
        {"udt" ,Guid.Parse("739f0fc4-bdb5-46f8-ac03-de0a7b4528ed" )},
        {"uniqueidentifier" ,Guid.Parse("7ffdcd91-84e6-4b1b-91ba-1bf53efa9ae8" )},
        {"varbinary" ,Guid.Parse("073922cb-5a5d-40e4-a6df-c195139a8b74" )},
        {"varchar" ,Guid.Parse("5a85b370-b1d6-4593-be6f-a7cc9e269b4e" )},
        {"sql_variant" ,Guid.Parse("f3ff7bf7-c922-4d75-8229-31bff3788d71" )},
        {"xml" ,Guid.Parse("0c773493-0965-4b43-85bb-8462d3f1aea6" )},

        }; 

/// <summary>
/// Inverse of SqlDbTypeToGUID: each of its 31 Guids appears here once with the matching
/// System.Data.SqlDbType member. Any other Guid makes the indexer throw KeyNotFoundException, so
/// TryGetValue is the way to test an unknown value. A Guid repeated in this initializer would throw
/// ArgumentException during type initialization.
/// </summary>
public static Dictionary<Guid, System.Data.SqlDbType> GUIDToSqlDbType = new Dictionary<Guid, System.Data.SqlDbType>
        {
         {Guid.Parse("6db0bd5f-9e58-47bc-8ba3-37ce2ebfca9b"),System.Data.SqlDbType.BigInt },
         {Guid.Parse("192358f8-50b3-4105-9369-62aa3b98a54a"),System.Data.SqlDbType.Binary },
         {Guid.Parse("d5b9013a-9580-4305-aa78-d4c7dae333c2"),System.Data.SqlDbType.Bit },
         {Guid.Parse("1ae72e74-2727-4e84-b16b-a0ee1cbff462"),System.Data.SqlDbType.Char },
         {Guid.Parse("5f27797e-41f3-4657-99e1-0d84d4d00e65"),System.Data.SqlDbType.Date },
         {Guid.Parse("0f8986c3-af00-4f17-b6c6-390c726a90e3"),System.Data.SqlDbType.DateTime },
         {Guid.Parse("8c74eb98-03df-494b-a857-cbbc76b577a1"),System.Data.SqlDbType.DateTime2 },
         {Guid.Parse("497cb778-25f7-494a-b06b-950df2299ab8"),System.Data.SqlDbType.DateTimeOffset },
         {Guid.Parse("d2ce64d5-26e3-4616-adfe-42fdbedea9df"),System.Data.SqlDbType.Decimal },
         {Guid.Parse("8d837a42-6f9d-4dad-8778-89e49fa31a06"),System.Data.SqlDbType.Float },
         {Guid.Parse("414bea66-e956-4088-8ac2-2e1d6a5c7326"),System.Data.SqlDbType.Int },
         {Guid.Parse("d769cfd8-e61f-4460-9dc4-7dd528893c32"),System.Data.SqlDbType.Image },
         {Guid.Parse("33990511-f24c-4a0f-bc8a-b1d3df2d9fda"),System.Data.SqlDbType.Money },
         {Guid.Parse("d6ef3dbf-9eaa-40ee-bc6d-edb18eb3d7cb"),System.Data.SqlDbType.NChar },
         {Guid.Parse("526de76c-579a-4a4b-8555-43158628d36c"),System.Data.SqlDbType.NText },
         {Guid.Parse("e5bbe5a1-0506-42cd-b885-eeff4939c7bf"),System.Data.SqlDbType.NVarChar },
         {Guid.Parse("b59f01a3-cbc1-4087-af4c-78b29d74f21c"),System.Data.SqlDbType.Real },
         {Guid.Parse("0b27a57c-5a1f-4f4b-9405-a5add27a35ab"),System.Data.SqlDbType.SmallDateTime },
         {Guid.Parse("0e4eb2f2-faaf-47ee-89e2-8085a5df99d2"),System.Data.SqlDbType.SmallInt },
         {Guid.Parse("3b399cab-b300-4ef8-92bc-09afa63f83c0"),System.Data.SqlDbType.SmallMoney },
         {Guid.Parse("0ca8ebcc-5dce-40ed-8c17-a5859adaf297"),System.Data.SqlDbType.Structured },
         {Guid.Parse("26b17960-7a9c-4350-9677-2eb642da4644"),System.Data.SqlDbType.Text },
         {Guid.Parse("0f392d62-8a27-4003-83ec-e8fb31c6da66"),System.Data.SqlDbType.Time },
         {Guid.Parse("d78e06d4-3c58-4c6f-89f4-f1819a29ccfd"),System.Data.SqlDbType.Timestamp },
         {Guid.Parse("9d58e5f9-57b1-4fe9-8b68-63f09b8d2e2b"),System.Data.SqlDbType.TinyInt },
         {Guid.Parse("739f0fc4-bdb5-46f8-ac03-de0a7b4528ed"),System.Data.SqlDbType.Udt },
         {Guid.Parse("7ffdcd91-84e6-4b1b-91ba-1bf53efa9ae8"),System.Data.SqlDbType.UniqueIdentifier },
         {Guid.Parse("073922cb-5a5d-40e4-a6df-c195139a8b74"),System.Data.SqlDbType.VarBinary },
         {Guid.Parse("5a85b370-b1d6-4593-be6f-a7cc9e269b4e"),System.Data.SqlDbType.VarChar },
         {Guid.Parse("f3ff7bf7-c922-4d75-8229-31bff3788d71"),System.Data.SqlDbType.Variant },
         {Guid.Parse("0c773493-0965-4b43-85bb-8462d3f1aea6"),System.Data.SqlDbType.Xml },
         };

/// <summary>
/// Maps each SqlDbType to the CLR type used for its values. It has an entry for every member
/// GUIDToSqlDbType can return, so the chain name → Guid → SqlDbType → Type completes for all 31
/// names in SqlDbTypeToGUID. "time" ends at TimeSpan and "tinyint" at byte; "float" ends at double
/// while "real" ends at float; "xml" ends at SqlXml rather than string. Binary, VarBinary, Image
/// and Timestamp all map to byte[], and Structured, Udt and Variant to object, so the table cannot
/// be reversed by value.
/// </summary>
public static Dictionary<System.Data.SqlDbType, Type> SqlDbTypeToType = new Dictionary<System.Data.SqlDbType, Type>
        {
         {System.Data.SqlDbType.BigInt,typeof(long ) },
         {System.Data.SqlDbType.Binary,typeof(byte[] ) },
         {System.Data.SqlDbType.Bit,typeof(bool ) },
         {System.Data.SqlDbType.Char,typeof(string ) },
         {System.Data.SqlDbType.Date,typeof(DateTime) },
         {System.Data.SqlDbType.DateTime,typeof(DateTime) },
         {System.Data.SqlDbType.DateTime2,typeof(DateTime) },
         {System.Data.SqlDbType.DateTimeOffset,typeof(DateTimeOffset) },
         {System.Data.SqlDbType.Decimal,typeof(decimal) },
         {System.Data.SqlDbType.Float,typeof(double ) },
         {System.Data.SqlDbType.Int,typeof(int ) },
         {System.Data.SqlDbType.Money,typeof(decimal ) },
         {System.Data.SqlDbType.NChar,typeof(string ) },
         {System.Data.SqlDbType.NText,typeof(string ) },
         {System.Data.SqlDbType.NVarChar,typeof(string ) },
         {System.Data.SqlDbType.Real,typeof(float ) },
         {System.Data.SqlDbType.SmallDateTime,typeof(DateTime) },
         {System.Data.SqlDbType.SmallInt,typeof(short ) },
         {System.Data.SqlDbType.SmallMoney,typeof(decimal ) },
         {System.Data.SqlDbType.Structured,typeof(object ) },
         {System.Data.SqlDbType.Text,typeof(string ) },
         {System.Data.SqlDbType.Time,typeof(TimeSpan) },
         {System.Data.SqlDbType.Timestamp,typeof(byte[]) },
         {System.Data.SqlDbType.TinyInt,typeof(byte ) },
         {System.Data.SqlDbType.Udt,typeof(object ) },
         {System.Data.SqlDbType.UniqueIdentifier,typeof(Guid ) },
         {System.Data.SqlDbType.VarBinary,typeof(byte[] ) },
         {System.Data.SqlDbType.Image,typeof(byte[]) },
         {System.Data.SqlDbType.VarChar,typeof(string ) },
         {System.Data.SqlDbType.Variant,typeof(object ) },
         {System.Data.SqlDbType.Xml,typeof(System.Data.SqlTypes.SqlXml ) },
         };

/// <summary>
/// Maps CLR types to Guids by exact Type match, with no base-type or nullable fallback, so
/// typeof(int?) and typeof(char) are not found and the indexer throws. string maps to the Guid
/// SqlDbTypeToGUID gives "varchar", not "nvarchar". The byte[] entry uses a Guid found in
/// GUIDToType but not in SqlDbTypeToGUID or GUIDToSqlDbType, so
/// GUIDToSqlDbType[TypeToGUID[typeof(byte[])]] throws. Every Guid here is a key of GUIDToType,
/// which maps it back to the same Type, so TypeToGUID then GUIDToType returns the starting type for
/// all 13 entries.
/// </summary>
public static Dictionary<Type, Guid> TypeToGUID = new Dictionary<Type, Guid>
        {
         {typeof(short),Guid.Parse("0e4eb2f2-faaf-47ee-89e2-8085a5df99d2") },
         {typeof(int),Guid.Parse("414bea66-e956-4088-8ac2-2e1d6a5c7326") },
         {typeof(long),Guid.Parse("6db0bd5f-9e58-47bc-8ba3-37ce2ebfca9b") },
         {typeof(byte[]),Guid.Parse("c8d98848-eea0-4ec6-a56f-82e6b31aa8d3") },
         {typeof(bool),Guid.Parse("d5b9013a-9580-4305-aa78-d4c7dae333c2") },
         {typeof(byte),Guid.Parse("192358f8-50b3-4105-9369-62aa3b98a54a") },
         {typeof(decimal),Guid.Parse("d2ce64d5-26e3-4616-adfe-42fdbedea9df") },
         {typeof(double),Guid.Parse("8d837a42-6f9d-4dad-8778-89e49fa31a06") },
         {typeof(float),Guid.Parse("b59f01a3-cbc1-4087-af4c-78b29d74f21c") },
         {typeof(string),Guid.Parse("5a85b370-b1d6-4593-be6f-a7cc9e269b4e") },
         {typeof(Guid),Guid.Parse("7ffdcd91-84e6-4b1b-91ba-1bf53efa9ae8") },
         {typeof(object),Guid.Parse("739f0fc4-bdb5-46f8-ac03-de0a7b4528ed") },
         {typeof(DateTime),Guid.Parse("0f8986c3-af00-4f17-b6c6-390c726a90e3") }
         };

/// <summary>
/// Maps Guids back to CLR types with 16 keys. It contains every Guid of TypeToGUID plus the three
/// that SqlDbTypeToGUID gives "tinyint", "image" and "smalldatetime", so some types are reached
/// from two Guids: short, byte[] and DateTime. Many Guids of SqlDbTypeToGUID are absent, for
/// example those for "nvarchar", "char" and "time". The indexer throws KeyNotFoundException on
/// those, although the SqlDbType chain resolves them.
/// </summary>
public static Dictionary<Guid,Type> GUIDToType = new Dictionary<Guid, Type>
        {
         {Guid.Parse("9d58e5f9-57b1-4fe9-8b68-63f09b8d2e2b"),typeof(short) },
         {Guid.Parse("0e4eb2f2-faaf-47ee-89e2-8085a5df99d2"),typeof(short) },
         {Guid.Parse("414bea66-e956-4088-8ac2-2e1d6a5c7326"),typeof(int) },
         {Guid.Parse("6db0bd5f-9e58-47bc-8ba3-37ce2ebfca9b"),typeof(long) },
         {Guid.Parse("c8d98848-eea0-4ec6-a56f-82e6b31aa8d3"),typeof(byte[]) },
         {Guid.Parse("d769cfd8-e61f-4460-9dc4-7dd528893c32"),typeof(byte[]) },
         {Guid.Parse("d5b9013a-9580-4305-aa78-d4c7dae333c2"),typeof(bool) },
         {Guid.Parse("192358f8-50b3-4105-9369-62aa3b98a54a"),typeof(byte) },
         {Guid.Parse("d2ce64d5-26e3-4616-adfe-42fdbedea9df"),typeof(decimal) },
         {Guid.Parse("8d837a42-6f9d-4dad-8778-89e49fa31a06"),typeof(double) },
         {Guid.Parse("b59f01a3-cbc1-4087-af4c-78b29d74f21c"),typeof(float) },
         {Guid.Parse("5a85b370-b1d6-4593-be6f-a7cc9e269b4e"),typeof(string) },
         {Guid.Parse("7ffdcd91-84e6-4b1b-91ba-1bf53efa9ae8"),typeof(Guid) },
         {Guid.Parse("739f0fc4-bdb5-46f8-ac03-de0a7b4528ed"),typeof(object) },
         {Guid.Parse("0f8986c3-af00-4f17-b6c6-390c726a90e3"),typeof(DateTime) },
         {Guid.Parse("0b27a57c-5a1f-4f4b-9405-a5add27a35ab"),typeof(DateTime) },
         };
 

/// <summary>
/// Maps a culture string to a language name. Only the two keys shown exist, compared ordinally and
/// case-sensitively. "fr-CA", which is how CultureInfo.Name writes that culture, is therefore not
/// found, and neither are "fr" or "en-US"; each makes the indexer throw KeyNotFoundException unless
/// the key is normalized first or TryGetValue is used.
/// </summary>
public static Dictionary<string,string> toSQLLanguage = new Dictionary<string, string>
        {
         {"fr-ca", "French" },
         {"en", "English" },
         };

/// <summary>
/// Maps a three-letter field-order code to a .NET custom date format string. In these patterns dd
/// is the two-digit day, MM the two-digit month (lower-case mm would mean minutes) and yyyy the
/// four-digit year, joined by hyphens. So "ymd" puts the year first, then the month and the day,
/// and "mdy" puts the month first. Codes other than these three, including upper-case "DMY", are
/// not keys, and the indexer throws KeyNotFoundException for them.
/// </summary>
public static Dictionary<string, string> toSQLdateformat = new Dictionary<string, string>
        {
         {"dmy", "dd-MM-yyyy" },
         {"ymd", "yyyy-MM-dd" },
         {"mdy", "MM-dd-yyyy" },
         };

/// <summary>
/// Eight SYSTEM_SPEC_ identifiers, the last fields of the class. Like the other static readonly
/// Guids, they are fixed once type initialization completes.
/// </summary>
public static readonly Guid SYSTEM_SPEC_STORAGE_UNIT = new Guid("3a9dd578-ef5d-48da-8616-fb08832baf37");
        public static readonly Guid SYSTEM_SPEC_SALES_UNIT = new Guid("00754315-c515-416e-b4e4-27fe0db6d2c3");
        public static readonly Guid SYSTEM_SPEC_BUY_UNIT = new Guid("68ac940f-0ba0-41b7-be07-e8e60d3fce39");
        public static readonly Guid SYSTEM_SPEC_MAKE_BUY = new Guid("7b631cc2-b85b-459f-96ef-8337c0d3bda1");
        public static readonly Guid SYSTEM_SPEC_RECEPIE_UNIT = new Guid("62e89d1d-7cb2-46f0-954f-f8cbbcc168e3");
        public static readonly Guid SYSTEM_SPEC_BATCH_UNIT = new Guid("2bb4f58b-253c-4597-8dd0-c7399e77b2ed");
        public static readonly Guid SYSTEM_SPEC_MaxLotSize = new Guid("4e8ba2cd-1432-406e-ba1b-15dfe86c7b3d");
        public static readonly Guid SYSTEM_SPEC_USAGE_UNIT = new Guid("70c60b7c-6538-48d0-8d93-d0276ee0beb2");

    }
}
