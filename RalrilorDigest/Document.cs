/*
 * Holds the result of analysing one text: the source text, paragraph, sentence and word fragments,
 * keyed entities, digest sentences, and error and warning messages. It converts that result to XML
 * and back. Loading goes through LoadFromXmlDocument, which clears the current state and then
 * reads the name, SourceInfo, source, structure, entities, digest and messages in that order.
 * Writing goes through FillXmlElement, where a Requisitions bit mask chooses which sections are
 * emitted. Fragments read from XML get this document as their owner. Each word and sentence is
 * added both to its parent and to the flat Words and Sentences lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;

namespace Ralrilor.Digest
{
    public class Document : TextContainer, ITextSource
    {
        /// <summary>
        /// Filled by ReadStructure or replaced wholesale by LoadData; Clear empties it in place, so
        /// outside holders of the same list see it emptied too.
        /// </summary>
        private List<Paragraph> paragraphs = new List<Paragraph>();

        private List<Sentence> sentences = new List<Sentence>();

        private List<Word> words = new List<Word>();

        /// <summary>
        /// Keyed by entity key; ReadEntities uses Dictionary.Add, so a duplicate Key in the XML
        /// throws ArgumentException.
        /// </summary>
        private Dictionary<string, Entity> entities = new Dictionary<string, Entity>();

        private SourceInfo sourceInfo = new SourceInfo();

        private Digest digest = new Digest();

        private List<LogMessage> warnings = new List<LogMessage>();

        private List<LogMessage> errors = new List<LogMessage>();

        /// <summary>
        /// The same invariant format is used to write and to parse fragment start and length, so
        /// the numbers in the XML do not depend on the current thread culture.
        /// </summary>
        private NumberFormatInfo invariantFormat = NumberFormatInfo.InvariantInfo;

        private string name = "";

        /// <summary>
        /// Element and attribute names of the XML layout. "S" serves both as the sentence element
        /// name and as the start attribute name; element and attribute names do not clash.
        /// </summary>
        private const string NameElementRoot = "Document";

        private const string NameAttributeSourceLengthInSymbols = "SourceLengthInSymbols";

        private const string NameAttributeName = "Name";

        private const string NameElementSource = "Source";

        private const string NameElementParagraphs = "Paragraphs";

        private const string NameElementParagraph = "P";

        private const string NameElementSentence = "S";

        private const string NameAttributeLanguage = "Lang";

        private const string NameElementWord = "W";

        private const string NameAttributeStartPosition = "S";

        private const string NameAttributeLength = "L";

        private const string NameElementEntities = "Entities";

        private const string NameElementEntity = "Entity";

        private const string NameAttributeType = "Type";

        private const string NameElementEntries = "Entries";

        private const string NameElementEntry = "Entry";

        private const string NameAttributeKey = "Key";

        private const string NameAttributeText = "Text";

        private const string NameElementDigest = "Digest";

        private const string NameElementErrors = "Errors";

        private const string NameElementWarnings = "Warnings";

        private const string NameElementError = "Error";

        private const string NameElementWarning = "Warning";

        private const string NameAttributeCode = "Code";

        /// <summary>
        /// Default mask for the parameterless ToXmlString, ToXmlDocument and FillXmlElement
        /// overloads; it combines every flag that FillXmlElement tests.
        /// </summary>
        public static Requisitions AllRequisitions = Requisitions.Source | Requisitions.Keywords | Requisitions.Digest | Requisitions.NamedEntities |
            Requisitions.Structure;

        /// <summary>
        /// Counts sentences per culture, skipping any whose CompareInfo equals the invariant
        /// culture's, and returns the culture with the highest count via MaxKeyCulture. For
        /// example, sentences tagged en, en, fr give en with 2. With no tagged sentences it returns
        /// InvariantCulture.
        /// </summary>
        [XmlIgnore]
        public CultureInfo MostPopularLanguage
        {
            get
            {
                Dictionary<CultureInfo, int> cultures = new Dictionary<CultureInfo, int>();
                foreach (Sentence sentence in this.Sentences)
                {
                    CultureInfo language = sentence.Language;
                    if (!language.CompareInfo.Equals(CultureInfo.InvariantCulture.CompareInfo))
                    {
                        if (!cultures.ContainsKey(language))
                        {
                            cultures.Add(language, 1);
                            continue;
                        }
                        cultures[language] = cultures[language] + 1;
                    }
                }
                return this.MaxKeyCulture(cultures);
            }
        }

        public string MostPopularLanguageID
        {
            get
            {
                return LanguagesUtilites.LanguageToXmlString(this.MostPopularLanguage);
            }
        }

        public List<Paragraph> Paragraphs
        {
            get
            {
                return this.paragraphs;
            }
        }

        public List<Sentence> Sentences
        {
            get
            {
                return this.sentences;
            }
        }

        public List<Word> Words
        {
            get
            {
                return this.words;
            }
        }
        [XmlIgnore]
        public Dictionary<string, Entity> Entities
        {
            get
            {
                return this.entities;
            }
        }

        /// <summary>
        /// Builds a fresh list of key/value pairs on each call, because the Entities dictionary
        /// itself is excluded from XML serialization. Adding to or removing from the returned list
        /// does not change the dictionary.
        /// </summary>
        public List<EntityListUnit> EntitiesList
        {
            get
            {
                List<EntityListUnit> result = new List<EntityListUnit>();
                foreach (var unit in this.Entities)
                {
                    result.Add(new EntityListUnit() { Key = unit.Key, Value = unit.Value });
                }
                return result;
            }
        }

        /// <summary>
        /// Same as the two-argument overload with sorting turned on.
        /// </summary>
        public List<Entity> GetEntities(EntityType filter)
        {
            return GetEntities(filter, true);
        }

        public SourceInfo SourceInfo
        {
            get
            {
                return this.sourceInfo;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("SourceInfo can not be null");
                }
                this.sourceInfo = value;
            }
        }

        /// <summary>
        /// Keeps only entities whose type equals the filter exactly. Keyword and AdditionalKeyword
        /// results are sorted by entry count, highest first: counts 3 and 5 give the 5-entry entity
        /// first. Other types are sorted by Text, ignoring case, with null treated as empty.
        /// List.Sort is not stable, so equal keys have no fixed order.
        /// </summary>
        public List<Entity> GetEntities(EntityType filter, bool sort)
        {
            List<Entity> resultEntities = new List<Entity>();
            foreach (Entity e in this.entities.Values)
            {
                if (e.EntityType != filter)
                {
                    continue;
                }
                resultEntities.Add(e);
            }
            if (sort)
            {
                switch (filter)
                {
                    case EntityType.Keyword:
                    case EntityType.AdditionalKeyword:
                        {
                            resultEntities.Sort(delegate (Entity e1, Entity e2) { return e2.Entries.Count.CompareTo(e1.Entries.Count);});
                            break;
                        }
                    default:
                        {
                            resultEntities.Sort(delegate (Entity e1, Entity e2)
                            {
                                string text1 = e1.Text ?? "";
                                string text2 = e2.Text ?? "";
                                return string.Compare(text1, text2, true);
                            });
                            break;
                        }
                }
            }
            return resultEntities;
        }

        [XmlIgnore]
        public Digest Digest
        {
            get
            {
                return this.digest;
            }
        }
        
        /// <summary>
        /// Projects the digest sentences to their Text in a new list on each call; this list is the
        /// serialized form of the XmlIgnore'd Digest property.
        /// </summary>
        [XmlElement("Digest")]
        public List<string> DigestSentences
        {
            get
            {
                List<string> sentences = new List<string>();
                foreach (ITextSource sentence in this.digest.Sentences)
                {
                    sentences.Add(sentence.Text);
                }
                return sentences;
            }
        }

        public List<LogMessage> Warnings
        {
            get
            {
                return this.warnings;
            }
        }

        public List<LogMessage> Errors
        {
            get
            {
                return this.errors;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public Document()
        {
        }

        /// <summary>
        /// Setting XmlResolver to null before LoadXml stops external resources referenced by the
        /// markup from being resolved. Malformed markup makes LoadXml throw before any state is
        /// read.
        /// </summary>
        public Document(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            LoadFromXmlDocument(doc.DocumentElement);
        }

        /// <summary>
        /// Uses the document's root element, which LoadFromXmlDocument requires to be named
        /// Document.
        /// </summary>
        public Document(XmlDocument xmlDocument)
        {
            LoadFromXmlDocument(xmlDocument.DocumentElement);
        }

        public Document(XmlElement root)
        {
            LoadFromXmlDocument(root);
        }

        /// <summary>
        /// Key/value holder for EntitiesList; the public parameterless constructor and settable
        /// properties let XmlSerializer create and fill it.
        /// </summary>
        public class EntityListUnit
        {
            public string Key { get; set; }

            public Entity Value { get; set; }

            public EntityListUnit()
            {
            }
        }
        public bool HaveErrors()
        {
            return this.errors.Count > 0;
        }

        public bool HaveWarnings()
        {
            return this.warnings.Count > 0;
        }

        /// <summary>
        /// Clears the current collections in place first, then replaces them with the caller's list
        /// and dictionary references, so the document shares those objects with the caller from
        /// then on. Warnings and errors are left untouched.
        /// </summary>
        public void LoadData(string name, string source, List<Paragraph> paragraphs, List<Sentence> sentences, List<Word> words, Dictionary<string, Entity> entities, SourceInfo sourceInfo, Digest digest)
        {
            this.Clear();
            this.name = name;
            this.Text = source;
            this.paragraphs = paragraphs;
            this.sentences = sentences;
            this.words = words;
            this.entities = entities;
            this.sourceInfo = sourceInfo;
            this.digest = digest;
        }

        /// <summary>
        /// Replaces the result only on a strictly greater count, so on a tie the culture enumerated
        /// first wins. Counts of at least 1 are needed to displace InvariantCulture, and an empty
        /// dictionary returns InvariantCulture.
        /// </summary>
        private CultureInfo MaxKeyCulture(Dictionary<CultureInfo, int> cultures)
        {
            int maxValue = 0;
            CultureInfo result = CultureInfo.InvariantCulture;
            foreach (KeyValuePair<CultureInfo, int> culture in cultures)
            {
                if (culture.Value <= maxValue)
                {
                    continue;
                }
                maxValue = culture.Value;
                result = culture.Key;
            }
            return result;
        }

        /// <summary>
        /// Empties the entity, paragraph, sentence, word and digest collections in place and resets
        /// name and Text. Errors, warnings and SourceInfo keep their contents.
        /// </summary>
        public void Clear()
        {
            this.Entities.Clear();
            this.Paragraphs.Clear();
            this.Sentences.Clear();
            this.Words.Clear();
            this.Digest.Sentences.Clear();
            this.name = "";
            this.Text = "";
        }

        /// <summary>
        /// Clear runs before the root-name check, so a wrong root still wipes the current data
        /// before the IOException. Because Clear does not touch messages, errors and warnings read
        /// here are appended to any already held.
        /// </summary>
        private void LoadFromXmlDocument(XmlElement root)
        {
            this.Clear();
            if (root.Name != NameElementRoot)
            {
                throw new IOException("Root element must be Document");
            }
            XmlAttribute nameAttr = root.Attributes[NameAttributeName];
            if (nameAttr != null)
            {
                this.name = nameAttr.Value;
            }
            // The indexer returns the first child element with that name, or null. If the element
            // is missing, the previous SourceInfo is kept.
            XmlElement sourceInfoElement = root[SourceInfo.NameElementRoot];
            if (sourceInfoElement != null)
            {
                this.SourceInfo = new SourceInfo(sourceInfoElement);
            }
            // Source must be read before structure and entities: their fragments are given this
            // document as owner, and their offsets presumably point into Text.
            ReadSource(root);
            ReadStructure(root);
            ReadEntities(root);
            ReadDigest(root);
            ReadMessagesList(root, NameElementErrors, this.errors, NameElementError);
            ReadMessagesList(root, NameElementWarnings, this.warnings, NameElementWarning);
        }

        public string ToXmlString()
        {
            return ToXmlString(AllRequisitions);
        }

        public string ToXmlString(Requisitions requisitions)
        {
            return ToXmlDocument(requisitions).InnerXml;
        }

        public XmlDocument ToXmlDocument()
        {
            return ToXmlDocument(AllRequisitions);
        }

        /// <summary>
        /// Starts from a fresh document whose root is an empty Document element and fills it, so
        /// the output can be read back by the constructors.
        /// </summary>
        public XmlDocument ToXmlDocument(Requisitions requisitions)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Document/>");
            FillXmlElement(doc.DocumentElement, requisitions);
            return doc;
        }

        public void FillXmlElement(XmlElement root)
        {
            FillXmlElement(root, AllRequisitions);
        }

        /// <summary>
        /// Children are appended in the order SourceInfo, Source, Paragraphs, Entities, Digest,
        /// Errors, Warnings. SourceInfo, errors and warnings do not depend on the mask: SourceInfo
        /// is always written, and messages are written whenever present. The Name attribute is
        /// written only when non-empty.
        /// </summary>
        public void FillXmlElement(XmlElement root, Requisitions requisitions)
        {
            if (!string.IsNullOrEmpty(this.name))
            {
                XmlHelper.AppendAttribute(root, NameAttributeName, this.name);
            }
            this.SourceInfo.FillXmlElement(XmlHelper.AppendChild(root, SourceInfo.NameElementRoot));
            if ((requisitions & Requisitions.Source) != 0)
            {
                StoreSource(root);
            }
            if ((requisitions & Requisitions.Structure) != 0)
            {
                StoreStructure(root);
            }
            // Either flag writes every entity of every type; the mask does not filter entities by
            // type.
            if ((requisitions & (Requisitions.Keywords | Requisitions.NamedEntities)) != 0)
            {
                StoreEntities(root);
            }
            if ((requisitions & Requisitions.Digest) != 0)
            {
                StoreDigest(root);
            }
            if (this.Errors.Count > 0)
            {
                XmlElement errorsElement = XmlHelper.AppendChild(root, NameElementErrors);
                StoreMessageList(errorsElement, this.Errors, NameElementError);
            }
            if (this.Warnings.Count > 0)
            {
                XmlElement warningsElement = XmlHelper.AppendChild(root, NameElementWarnings);
                StoreMessageList(warningsElement, this.Warnings, NameElementWarning);
            }
        }

        private void StoreSource(XmlElement root)
        {
            // InnerText escapes markup characters, so arbitrary source text survives the round
            // trip through ReadSource.
            XmlElement sourceElement = root.OwnerDocument.CreateElement(NameElementSource);
            sourceElement.InnerText = this.Text;
            root.AppendChild(sourceElement);
        }

        /// <summary>
        /// Emits one P per paragraph, with one S per sentence inside. Each sentence element carries
        /// start, length and Lang attributes and no child elements.
        /// </summary>
        private void StoreStructure(XmlElement root)
        {
            XmlElement paragraphsElement = root.OwnerDocument.CreateElement(NameElementParagraphs);
            foreach (Paragraph paragraph in this.Paragraphs)
            {
                XmlElement paragraphElement = root.OwnerDocument.CreateElement(NameElementParagraph);
                this.FillElementAttributesForFragment(paragraphElement, paragraph);
                foreach (Sentence sentence in paragraph.Sentences)
                {
                    XmlElement sentenceElement = root.OwnerDocument.CreateElement(NameElementSentence);
                    this.FillElementAttributesForFragment(sentenceElement, sentence);
                    XmlAttribute languageAttribute = root.OwnerDocument.CreateAttribute(NameAttributeLanguage);
                    languageAttribute.Value = LanguagesUtilites.LanguageToXmlString(sentence.Language);
                    sentenceElement.Attributes.Append(languageAttribute);
                    paragraphElement.AppendChild(sentenceElement);
                }
                paragraphsElement.AppendChild(paragraphElement);
            }
            root.AppendChild(paragraphsElement);
        }

        /// <summary>
        /// Writes the fragment's Start and Length as S and L attributes; Start 10 and Length 5 give
        /// S="10" L="5". ReadTextFragment parses them back.
        /// </summary>
        private void FillElementAttributesForFragment(XmlElement element, Fragment fragment)
        {
            XmlAttribute startAttribute = element.OwnerDocument.CreateAttribute(NameAttributeStartPosition);
            startAttribute.Value = fragment.Start.ToString(this.invariantFormat);
            XmlAttribute lengthAttribute = element.OwnerDocument.CreateAttribute(NameAttributeLength);
            lengthAttribute.Value = fragment.Length.ToString(this.invariantFormat);
            element.Attributes.Append(startAttribute);
            element.Attributes.Append(lengthAttribute);
        }

        /// <summary>
        /// Each entity becomes an Entity element with Key, Type and Text attributes and an Entries
        /// child. The Entries child is written even when the entity has no entries, and holds one
        /// Entry per fragment with S and L attributes.
        /// </summary>
        private void StoreEntities(XmlElement root)
        {
            XmlElement entitiesElement = root.OwnerDocument.CreateElement(NameElementEntities);
            foreach (Entity entity in this.Entities.Values)
            {
                XmlElement entityElement = root.OwnerDocument.CreateElement(NameElementEntity);
                XmlHelper.AppendAttribute(entityElement, NameAttributeKey, entity.Key);
                XmlHelper.AppendAttribute(entityElement, NameAttributeType, EntityTypeUtilites.ETToString(entity.EntityType));
                XmlHelper.AppendAttribute(entityElement, NameAttributeText, entity.Text);
                XmlElement entriesElement = root.OwnerDocument.CreateElement(NameElementEntries);
                foreach (Fragment entry in entity.Entries)
                {
                    XmlElement entryElement = root.OwnerDocument.CreateElement(NameElementEntry);
                    this.FillElementAttributesForFragment(entryElement, entry);
                    entriesElement.AppendChild(entryElement);
                }
                entityElement.AppendChild(entriesElement);
                entitiesElement.AppendChild(entityElement);
            }
            root.AppendChild(entitiesElement);
        }

        /// <summary>
        /// Each digest sentence is written as an S element holding its text, with no position
        /// attributes; ReadDigest reads them back as standalone text containers.
        /// </summary>
        private void StoreDigest(XmlElement root)
        {
            XmlElement digestElement = root.OwnerDocument.CreateElement(NameElementDigest);
            foreach (ITextSource sentence in this.Digest.Sentences)
            {
                XmlElement sentenceElement = root.OwnerDocument.CreateElement(NameElementSentence);
                sentenceElement.InnerText = sentence.ToString();
                digestElement.AppendChild(sentenceElement);
            }
            root.AppendChild(digestElement);
        }

        /// <summary>
        /// Each message becomes a child element with its text as content and its code turned into a
        /// string by string.Concat as the Code attribute.
        /// </summary>
        private void StoreMessageList(XmlElement root, List<LogMessage> items, string nameElementItem)
        {
            foreach (LogMessage item in items)
            {
                XmlElement itemElement = XmlHelper.AppendChild(root, nameElementItem, item.Text);
                XmlHelper.AppendAttribute(itemElement, NameAttributeCode, string.Concat(item.Code));
            }
        }

        /// <summary>
        /// A missing list element adds nothing. Every child must be an element named as expected,
        /// or CheckElementName rejects it.
        /// </summary>
        private void ReadMessagesList(XmlElement root, string elementName, List<LogMessage> items, string nameElementItem)
        {
            XmlElement listElement = root[elementName];
            if (listElement != null)
            {
                foreach (XmlElement itemElement in listElement.ChildNodes)
                {
                    XmlHelper.CheckElementName(itemElement, nameElementItem);
                    int code = 0;
                    XmlAttribute codeAttribute = itemElement.Attributes[NameAttributeCode];
                    // The null check comes first, so a missing Code attribute leaves code at 0 and
                    // the message is still added. A present but non-integer value throws
                    // IOException.
                    if (codeAttribute == null || int.TryParse(codeAttribute.Value, out code))
                    {
                        items.Add(new LogMessage(code, itemElement.InnerText));
                    }
                    else
                    {
                        throw new IOException(string.Concat("Code attribute for Item is not valid integer: \"", codeAttribute.Value, "\""));
                    }
                }
            }
        }

        private void ReadSource(XmlElement root)
        {
            // If the Source element is absent, Text stays empty after the Clear done at the start
            // of loading.
            XmlElement sourceElement = root[NameElementSource];
            if (sourceElement != null)
            {
                this.Text = sourceElement.InnerText;
            }
        }

        /// <summary>
        /// Both S and L are required, and each must parse as an integer in the invariant format, or
        /// IOException is thrown. The parsed values are written straight into the fragment's
        /// fields, with this document as owner; for example, S="12" L="4" gives start 12 and length
        /// 4.
        /// </summary>
        private void ReadTextFragment(Fragment fragment, XmlElement element)
        {

            XmlAttribute startAttribute = element.Attributes[NameAttributeStartPosition];
            XmlAttribute lengthAttribute = element.Attributes[NameAttributeLength];
            if (startAttribute == null)
            {
                throw new IOException("Can't find attribute \"S\"");
            }
            if (lengthAttribute == null)
            {
                throw new IOException("Can't find attribute \"L\"");
            }
            int start = 0;
            if (!int.TryParse(startAttribute.Value, NumberStyles.Integer, this.invariantFormat, out start))
            {
                throw new IOException(string.Concat("Start position have invalid format - \"", startAttribute.Value, "\""));
            }
            int length = 0;
            if (!int.TryParse(lengthAttribute.Value, NumberStyles.Integer, this.invariantFormat, out length))
            {
                throw new IOException(string.Concat("Text fragment length have invalid format - \"", lengthAttribute.Value, "\""));
            }
            fragment.start = start;
            fragment.length = length;
            fragment.owner = this;
        }

        /// <summary>
        /// Lang is optional; without it the sentence keeps whatever language a new Sentence starts
        /// with.
        /// </summary>
        private void ReadSentence(Sentence sentence, XmlElement element)
        {
            this.ReadTextFragment(sentence, element);
            XmlAttribute languageAttribute = element.Attributes[NameAttributeLanguage];
            if (languageAttribute != null)
            {
                sentence.Language = LanguagesUtilites.XmlStringToLanguage(languageAttribute.Value);
            }
        }


        /// <summary>
        /// Reads three nested levels (P, S, W) and checks each element name. The foreach casts
        /// every child node to XmlElement, so a non-element child such as a comment fails the cast.
        /// The flat Sentences and Words lists end up in document order.
        /// </summary>
        private void ReadStructure(XmlElement root)
        {
            XmlElement paragraphsElement = root[NameElementParagraphs];
            if (paragraphsElement != null)
            {
                foreach (XmlElement paragraphElement in paragraphsElement.ChildNodes)
                {
                    XmlHelper.CheckElementName(paragraphElement, NameElementParagraph);
                    Paragraph paragraph = new Paragraph();
                    this.ReadTextFragment(paragraph, paragraphElement);
                    foreach (XmlElement sentenceElement in paragraphElement.ChildNodes)
                    {
                        XmlHelper.CheckElementName(sentenceElement, NameElementSentence);
                        Sentence sentence = new Sentence();
                        this.ReadSentence(sentence, sentenceElement);
                        foreach (XmlElement wordElement in sentenceElement.ChildNodes)
                        {
                            XmlHelper.CheckElementName(wordElement, NameElementWord);
                            Word word = new Word();
                            this.ReadTextFragment(word, wordElement);
                            sentence.Words.Add(word);
                            this.Words.Add(word);
                        }
                        paragraph.Sentences.Add(sentence);
                        this.Sentences.Add(sentence);
                    }
                    this.Paragraphs.Add(paragraph);
                }
            }
        }

        /// <summary>
        /// Key, Type and Text are read through the attribute indexer without a null check, so a
        /// missing one fails with NullReferenceException rather than IOException.
        /// </summary>
        private void ReadEntities(XmlElement root)
        {
            XmlElement entitiesElement = root[NameElementEntities];
            if (entitiesElement != null)
            {
                foreach (XmlElement entityElement in entitiesElement.ChildNodes)
                {
                    
                    XmlHelper.CheckElementName(entityElement, NameElementEntity);
                    string key = entityElement.Attributes[NameAttributeKey].Value;
                    EntityType entityType = EntityTypeUtilites.StringToET(entityElement.Attributes[NameAttributeType].Value);
                    string text = entityElement.Attributes[NameAttributeText].Value;
                    Entity entity = new Entity(entityType, this, key, text);
                    // The entity is registered before its entries are read, and the Entries child
                    // is optional; without it the entity keeps an empty entry list.
                    this.Entities.Add(entity.Key, entity);
                    XmlElement entriesElement = entityElement[NameElementEntries];
                    if (entriesElement == null)
                    {
                        continue;
                    }
                    foreach (XmlElement entryElement in entriesElement.ChildNodes)
                    {
                        XmlHelper.CheckElementName(entryElement, NameElementEntry);
                        Fragment fragment = new Fragment();
                        this.ReadTextFragment(fragment, entryElement);
                        entity.Entries.Add(fragment);
                    }
                }
            }
        }

        private void ReadDigest(XmlElement root)
        {
            XmlElement digestElement = root[NameElementDigest];
            if (digestElement != null)
            {
                foreach (XmlElement sentenceElement in digestElement.ChildNodes)
                {
                    XmlHelper.CheckElementName(sentenceElement, NameElementSentence);
                    // Each digest sentence becomes a standalone TextContainer holding a copy of
                    // its text, not a fragment pointing into this document's Text.
                    this.Digest.Sentences.Add(new TextContainer(sentenceElement.InnerText));
                }
            }
        }


    }
}
