// Stand-in for the summarisation server, which can't be had: a small summariser that makes the
// digest in-process. Sentences are ranked by the weight of the keywords they hold, the top N are
// kept in source order; keywords (with set-expressions and the user's own keywords) and named
// entities (links, dates, phone numbers, numbers) are found from the text. Plain text only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Ralrilor.Digest;

namespace DigestClient
{
    /// <summary>
    /// Makes a TextProcessingResult from text segments with the given parameters.
    /// </summary>
    internal class Summarizer
    {
        /// <summary>
        /// Reports progress: done from 0 to 1 and the stage.
        /// </summary>
        public delegate void ProgressCallback(float done, string stage);

        /// <summary>
        /// Throws OperationCanceledException when the run has been aborted.
        /// </summary>
        public delegate void AbortCheck();

        private static readonly string[] TextExtensions = { ".txt", ".text", ".log", ".csv", "" };

        private static readonly Dictionary<string, HashSet<string>> StopWords = new Dictionary<string, HashSet<string>>
        {
            { "en", Set("a about above after again against all also am an and any are as at be because been before being below between both but by can could did do does doing down during each few for from further had has have having he her here hers herself him himself his how however i if in into is it its itself just me more most my myself no nor not now of off on once only or other our ours ourselves out over own same she should so some such than that the their theirs them themselves then there these they this those through to too under until up very was we were what when where which while who whom why will with would you your yours yourself yourselves may might must shall one two also many much every") },
            { "ru", Set("и в во не что он на я с со как а то все она так его но да ты к у же вы за бы по только ее мне было вот от меня еще нет о из ему теперь когда даже ну вдруг ли если уже или ни быть был него до вас нибудь опять уж вам ведь там потом себя ничего ей может они тут где есть надо ней для мы тебя их чем была сам чтоб без будто чего раз тоже себе под будет ж тогда кто этот того потому этого какой совсем ним здесь этом один почти мой тем чтобы нее сейчас были куда зачем всех никогда можно при наконец два об другой хоть после над больше тот через эти нас про всего них какая много разве три эту моя впрочем хорошо свою этой перед иногда лучше чуть том нельзя такой им более всегда конечно всю между это также") },
            { "de", Set("der die das und ist nicht ein eine einen einem einer eines zu den dem des im in mit von auf für sich auch es sie er wir ihr ich du als an aus bei bis nach über unter um wie was wenn aber oder noch nur schon so dass sind war waren wird werden hat haben hatte kann können mehr man sein seine ihre durch vor zum zur") },
            { "fr", Set("le la les un une des du de et est en que qui dans pour pas par sur au aux ce cette ces il elle ils elles nous vous je tu ne se sa son ses leur leurs avec mais ou donc ni car plus comme tout tous être avoir été sont était fait") }
        };

        private static readonly Regex WordRegex = new Regex(@"[\p{L}\p{Nd}](?:[\p{L}\p{Mn}\p{Nd}]|['’\-](?=[\p{L}\p{Nd}]))*", RegexOptions.Compiled);
        private static readonly Regex UrlRegex = new Regex(@"\b(?:(?:https?|ftp)://|www\.)[^\s<>""'()\[\]{}]+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex EmailRegex = new Regex(@"\b[\w.+\-]+@[\w\-]+(?:\.[\w\-]+)+", RegexOptions.Compiled);
        private const string Months = @"(?:jan(?:uary)?|feb(?:ruary)?|mar(?:ch)?|apr(?:il)?|may|june?|july?|aug(?:ust)?|sep(?:t(?:ember)?)?|oct(?:ober)?|nov(?:ember)?|dec(?:ember)?|январ[ья]|феврал[ья]|марта?|апрел[ья]|ма[йя]|июн[ья]|июл[ья]|августа?|сентябр[ья]|октябр[ья]|ноябр[ья]|декабр[ья])";
        private static readonly Regex DateRegex = new Regex(
            @"(?<![\w])(?:\d{4}-\d{1,2}-\d{1,2}|\d{1,2}[./\-]\d{1,2}[./\-](?:\d{4}|\d{2})" +
            @"|" + Months + @"\.?\s+\d{1,2}(?:st|nd|rd|th)?,?\s+\d{4}" +
            @"|\d{1,2}(?:st|nd|rd|th)?\s+" + Months + @"\.?,?\s+\d{4}" +
            @"|\d{1,2}:\d{2}(?::\d{2})?(?:\s?[ap]\.?m\.?)?)(?![\w])",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex PhoneRegex = new Regex(@"(?<![\w+])(?:\+\d{1,3}[\s.\-]?)?(?:\(\d{1,5}\)[\s.\-]?)?\d{2,4}(?:[\s.\-]\d{2,4}){1,4}(?![\w])", RegexOptions.Compiled);
        private static readonly Regex NumberRegex = new Regex(@"(?<![\w])\d+(?:[.,]\d+)*%?(?![\w])", RegexOptions.Compiled);
        private static readonly HashSet<string> Abbreviations = Set("mr mrs ms dr st prof inc ltd jr sr vs etc e.g i.e no fig");

        private readonly TextProcessParams _params;
        private readonly ProgressCallback _progress;
        private readonly AbortCheck _checkAbort;

        /// <summary>
        /// A summariser with the parameters, the progress reporter and the abort check.
        /// </summary>
        public Summarizer(TextProcessParams parameters, ProgressCallback progress, AbortCheck checkAbort)
        {
            _params = parameters;
            _progress = progress;
            _checkAbort = checkAbort;
        }

        private static HashSet<string> Set(string words)
        {
            return new HashSet<string>(words.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// One document per segment that could be read as text; a segment of another format gives
        /// the conversion error (code 5) in the result's errors.
        /// </summary>
        public TextProcessingResult Process(List<TextSegment> segments)
        {
            List<string> files = new List<string>();
            foreach (TextSegment segment in segments)
                files.Add(segment.Name);
            TextProcessingResult result = new TextProcessingResult(files, _params);
            for (int i = 0; i < segments.Count; i++)
            {
                TextSegment segment = segments[i];
                float from = i / (float)segments.Count;
                float step = 1f / segments.Count;
                _checkAbort();
                _progress(from, "Converting " + DisplayName(segment));
                string text = GetText(segment);
                if (text == null)
                {
                    result.Errors.Add(new LogMessage(5, LocalizedMessages.CreateErrorMessage(5).Text + " " + segment.Name));
                    continue;
                }
                result.Documents.Add(MakeDocument(segment, text, from, step));
            }
            if (result.Documents.Count == 0 && result.Errors.Count > 0)
                result.Warnings.Add(LocalizedMessages.CreateWarningMessage(8));
            else if (result.Errors.Count > 0)
                result.Warnings.Add(LocalizedMessages.CreateWarningMessage(3));
            foreach (Document document in result.Documents)
            {
                if (document.HaveWarnings())
                {
                    result.Warnings.Add(LocalizedMessages.CreateWarningMessage(7));
                    break;
                }
            }
            _progress(1f, "Done");
            return result;
        }

        private static string DisplayName(TextSegment segment)
        {
            return segment.Type == SegmentType.BinarySegment ? Path.GetFileName(segment.Name) : segment.Name;
        }

        /// <summary>
        /// The text of a plain segment, or of a binary segment that is a text file; null for other
        /// formats.
        /// </summary>
        private static string GetText(TextSegment segment)
        {
            if (segment.Type == SegmentType.PlainTextSegment)
                return Encoding.UTF8.GetString(segment.Data);
            string extension = Path.GetExtension(segment.Name).ToLowerInvariant();
            if (Array.IndexOf(TextExtensions, extension) < 0)
                return null;
            string text = Decode(segment.Data);
            return text.IndexOf('\0') >= 0 ? null : text;
        }

        private static string Decode(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                return Encoding.UTF8.GetString(data, 3, data.Length - 3);
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
                return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
                return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
            try
            {
                return new UTF8Encoding(false, true).GetString(data);
            }
            catch (DecoderFallbackException)
            {
                try
                {
                    return Encoding.GetEncoding(1252).GetString(data);
                }
                catch (Exception)
                {
                    return Encoding.GetEncoding(28591).GetString(data);
                }
            }
        }

        private Document MakeDocument(TextSegment segment, string rawText, float from, float step)
        {
            Document document = new Document();
            List<LogMessage> warnings = new List<LogMessage>();

            _progress(from + step * 0.1f, "Preprocessing " + DisplayName(segment));
            string text = XmlCharacters(rawText.Replace("\r\n", "\n").Replace('\r', '\n'));
            if (_params.PreprocessUnicodeNormalize)
                text = text.Normalize(NormalizationForm.FormC);
            if (_params.PreprocessDosFormatting && JoinBrokenLines(ref text))
                warnings.Add(LocalizedMessages.CreateWarningMessage(1));

            _checkAbort();
            _progress(from + step * 0.25f, "Analysing structure of " + DisplayName(segment));
            List<Paragraph> paragraphs = new List<Paragraph>();
            List<Sentence> sentences = new List<Sentence>();
            List<Word> words = new List<Word>();
            Split(document, text, paragraphs, sentences, words);
            if (!SetLanguages(sentences, text))
                warnings.Add(LocalizedMessages.CreateWarningMessage(2));

            _checkAbort();
            _progress(from + step * 0.5f, "Finding keywords in " + DisplayName(segment));
            Dictionary<string, Entity> entities = new Dictionary<string, Entity>();
            List<KeyValuePair<Entity, double>> weighted = FindKeywords(document, text, sentences, warnings);
            if ((_params.Requisitions & Requisitions.Keywords) != 0)
            {
                foreach (KeyValuePair<Entity, double> pair in weighted)
                    entities.Add(pair.Key.Key, pair.Key);
            }

            _checkAbort();
            if ((_params.Requisitions & Requisitions.NamedEntities) != 0)
            {
                _progress(from + step * 0.7f, "Finding named entities in " + DisplayName(segment));
                FindNamedEntities(document, text, entities);
            }

            _checkAbort();
            _progress(from + step * 0.85f, "Making digest of " + DisplayName(segment));
            Digest digest = MakeDigest(sentences, weighted, warnings);

            SourceInfo info = new SourceInfo();
            info.FileName = segment.Name;
            info.TypeID = segment.Type == SegmentType.BinarySegment ? Path.GetExtension(segment.Name).TrimStart('.').ToUpperInvariant() : "TEXT";
            info.Converter = "PlainText";
            info.OCR = false;
            info.Symbols = SourceInfo.GetCountSymbols(text);
            info.Size = segment.Data.Length;
            document.LoadData(DisplayName(segment), text, paragraphs, sentences, words, entities, info, digest);
            document.Warnings.AddRange(warnings);
            return document;
        }

        /// <summary>
        /// Replaces the characters XML can't hold (control characters, lone surrogates) with spaces,
        /// so the text survives the digest XML.
        /// </summary>
        private static string XmlCharacters(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                if (char.IsHighSurrogate(c) && i + 1 < chars.Length && char.IsLowSurrogate(chars[i + 1]))
                {
                    i++;
                    continue;
                }
                if ((c < ' ' && c != '\n' && c != '\t') || char.IsSurrogate(c) || c == '\uFFFE' || c == '\uFFFF')
                    chars[i] = ' ';
            }
            return new string(chars);
        }

        /// <summary>
        /// Joins the lines a hard-wrapped (DOS formatted) text broke inside its paragraphs. A text is
        /// taken as hard-wrapped when no line is longer than 100 characters; a line is joined with the
        /// next non-blank one when it fills more than half of the longest line and does not end with a
        /// sentence mark. Returns whether any line was joined.
        /// </summary>
        private static bool JoinBrokenLines(ref string text)
        {
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
                longest = Math.Max(longest, line.TrimEnd().Length);
            if (longest == 0 || longest > 100 || lines.Length < 2)
                return false;
            StringBuilder sb = new StringBuilder();
            bool joined = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd();
                sb.Append(line);
                if (i == lines.Length - 1)
                    break;
                string next = lines[i + 1].Trim();
                if (line.Trim().Length > 0 && next.Length > 0 && line.Length * 2 > longest && ".!?:…\"”»".IndexOf(line[line.Length - 1]) < 0)
                {
                    sb.Append(' ');
                    lines[i + 1] = next;
                    joined = true;
                }
                else
                    sb.Append('\n');
            }
            if (joined)
                text = sb.ToString();
            return joined;
        }

        /// <summary>
        /// Every non-blank line is a paragraph; a sentence ends at ".", "!", "?" or "…" followed by a
        /// space and a capital letter, a digit or an opening quote, or at the end of its paragraph.
        /// </summary>
        private static void Split(Document document, string text, List<Paragraph> paragraphs, List<Sentence> sentences, List<Word> words)
        {
            int position = 0;
            while (position < text.Length)
            {
                int end = text.IndexOf('\n', position);
                if (end < 0)
                    end = text.Length;
                int start = position;
                int stop = end;
                while (start < stop && char.IsWhiteSpace(text[start]))
                    start++;
                while (stop > start && char.IsWhiteSpace(text[stop - 1]))
                    stop--;
                if (stop > start)
                {
                    Paragraph paragraph = new Paragraph(document, start, stop - start);
                    SplitSentences(document, text, start, stop, paragraph.Sentences);
                    foreach (Sentence sentence in paragraph.Sentences)
                    {
                        FindWords(document, text, sentence);
                        words.AddRange(sentence.Words);
                    }
                    sentences.AddRange(paragraph.Sentences);
                    paragraphs.Add(paragraph);
                }
                position = end + 1;
            }
        }

        private static void SplitSentences(Document document, string text, int start, int stop, List<Sentence> sentences)
        {
            int sentenceStart = start;
            for (int i = start; i < stop; i++)
            {
                char c = text[i];
                if (c != '.' && c != '!' && c != '?' && c != '…')
                    continue;
                int end = i + 1;
                while (end < stop && ".!?…\"'”»)]".IndexOf(text[end]) >= 0)
                    end++;
                if (end >= stop)
                    break;
                if (!char.IsWhiteSpace(text[end]))
                    continue;
                int next = end;
                while (next < stop && char.IsWhiteSpace(text[next]))
                    next++;
                char n = text[next];
                if (!(char.IsUpper(n) || char.IsDigit(n) || "\"'“«(–—-".IndexOf(n) >= 0))
                    continue;
                if (c == '.' && IsAbbreviation(text, sentenceStart, i))
                    continue;
                sentences.Add(new Sentence(document, sentenceStart, end - sentenceStart));
                sentenceStart = next;
                i = next - 1;
            }
            if (stop > sentenceStart)
                sentences.Add(new Sentence(document, sentenceStart, stop - sentenceStart));
        }

        private static bool IsAbbreviation(string text, int sentenceStart, int dot)
        {
            int begin = dot;
            while (begin > sentenceStart && !char.IsWhiteSpace(text[begin - 1]))
                begin--;
            string token = text.Substring(begin, dot - begin).TrimStart('(', '"', '\'').ToLowerInvariant();
            return (token.Length == 1 && char.IsLetter(token[0])) || Abbreviations.Contains(token);
        }

        private static void FindWords(Document document, string text, Sentence sentence)
        {
            for (Match match = WordRegex.Match(text, sentence.Start, sentence.Length); match.Success; match = match.NextMatch())
                sentence.Words.Add(new Word(document, match.Index, match.Length));
        }

        /// <summary>
        /// Gives every sentence the language whose stop-words it holds most, or the language of the
        /// whole text; returns false when no language was recognised (the neutral language is used).
        /// </summary>
        private static bool SetLanguages(List<Sentence> sentences, string text)
        {
            Dictionary<string, int> total = new Dictionary<string, int>();
            List<string> found = new List<string>();
            foreach (Sentence sentence in sentences)
            {
                string language = BestLanguage(sentence, text, total);
                found.Add(language);
            }
            string documentLanguage = null;
            int best = 0;
            foreach (KeyValuePair<string, int> pair in total)
            {
                if (pair.Value > best)
                {
                    best = pair.Value;
                    documentLanguage = pair.Key;
                }
            }
            Dictionary<string, CultureInfo> cultures = new Dictionary<string, CultureInfo>();
            for (int i = 0; i < sentences.Count; i++)
            {
                string language = found[i] ?? documentLanguage;
                if (language == null)
                    continue;
                CultureInfo culture;
                if (!cultures.TryGetValue(language, out culture))
                {
                    culture = LanguagesUtilites.XmlStringToLanguage(language);
                    cultures.Add(language, culture);
                }
                sentences[i].Language = culture;
            }
            return documentLanguage != null || sentences.Count == 0;
        }

        private static string BestLanguage(Sentence sentence, string text, Dictionary<string, int> total)
        {
            string bestLanguage = null;
            int best = 0;
            foreach (KeyValuePair<string, HashSet<string>> pair in StopWords)
            {
                int hits = 0;
                foreach (Word word in sentence.Words)
                {
                    if (pair.Value.Contains(text.Substring(word.Start, word.Length).ToLowerInvariant()))
                        hits++;
                }
                int sum;
                total.TryGetValue(pair.Key, out sum);
                total[pair.Key] = sum + hits;
                if (hits > best)
                {
                    best = hits;
                    bestLanguage = pair.Key;
                }
            }
            return bestLanguage;
        }

        /// <summary>
        /// A keyword candidate: its lower-case key, its occurrences and its weight in the ranking.
        /// </summary>
        private class Candidate
        {
            public string Key;
            public int Order;
            public string Surface;
            public bool SameSurface = true;
            public readonly List<Fragment> Entries = new List<Fragment>();
            public double Weight;
        }

        /// <summary>
        /// Finds the keywords with their ranking weights: the user's own keywords found in the text
        /// (AdditionalKeyword), then the words and set-expressions that are not stop-words nor parts of
        /// links, by number of occurrences (set-expressions count twice). Warning 5 when fewer are
        /// found than ordered.
        /// </summary>
        private List<KeyValuePair<Entity, double>> FindKeywords(Document document, string text, List<Sentence> sentences, List<LogMessage> warnings)
        {
            string language = DocumentLanguage(sentences);
            HashSet<string> stopWords = new HashSet<string>();
            foreach (HashSet<string> list in StopWords.Values)
                stopWords.UnionWith(list);
            foreach (WeightedWordItem item in _params.LocalStopWords)
            {
                if (LanguageMatches(item.Language, language) && !string.IsNullOrEmpty(item.Word))
                    stopWords.Add(item.Word.Trim().ToLowerInvariant());
            }

            List<KeyValuePair<Entity, double>> result = new List<KeyValuePair<Entity, double>>();
            HashSet<string> own = new HashSet<string>();
            foreach (WeightedWordItem item in _params.LocalKeywords)
            {
                string word = item.Word == null ? "" : item.Word.Trim();
                if (word.Length == 0 || !LanguageMatches(item.Language, language) || !own.Add(word.ToLowerInvariant()))
                    continue;
                Regex regex = new Regex(@"(?<![\p{L}\p{Nd}])" + Regex.Escape(word).Replace(@"\ ", @"\s+") + @"(?![\p{L}\p{Nd}])",
                    RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                List<Fragment> entries = new List<Fragment>();
                for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
                    entries.Add(new Fragment(document, match.Index, match.Length));
                if (entries.Count > 0)
                {
                    Entity entity = new Entity(EntityType.AdditionalKeyword, document, "AdditionalKeyword:" + word.ToLowerInvariant(), word, entries);
                    result.Add(new KeyValuePair<Entity, double>(entity, 2 * entries.Count * item.Weight));
                }
            }

            bool[] inLink = new bool[text.Length];
            foreach (Regex link in new[] { UrlRegex, EmailRegex })
            {
                for (Match match = link.Match(text); match.Success; match = match.NextMatch())
                {
                    for (int i = match.Index; i < match.Index + match.Length; i++)
                        inLink[i] = true;
                }
            }
            Dictionary<string, Candidate> candidates = new Dictionary<string, Candidate>();
            List<Candidate> order = new List<Candidate>();
            foreach (Sentence sentence in sentences)
            {
                Word previous = null;
                foreach (Word word in sentence.Words)
                {
                    string surface = text.Substring(word.Start, word.Length);
                    string key = surface.ToLowerInvariant();
                    if (key.Length < 3 || !HasLetter(key) || stopWords.Contains(key) || inLink[word.Start])
                    {
                        previous = null;
                        continue;
                    }
                    AddCandidate(candidates, order, key, surface, new Fragment(document, word.Start, word.Length), 1);
                    if (previous != null && _params.DetectSetExpressions
                        && text.Substring(previous.Start + previous.Length, word.Start - previous.Start - previous.Length).Trim().Length == 0)
                    {
                        int start = previous.Start;
                        string pairSurface = text.Substring(start, word.Start + word.Length - start);
                        string pairKey = text.Substring(previous.Start, previous.Length).ToLowerInvariant() + " " + key;
                        AddCandidate(candidates, order, pairKey, pairSurface, new Fragment(document, start, pairSurface.Length), 2);
                    }
                    previous = word;
                }
            }

            List<Candidate> ranked = new List<Candidate>();
            foreach (Candidate candidate in order)
            {
                bool pair = candidate.Key.IndexOf(' ') >= 0;
                if (own.Contains(candidate.Key) || (pair && candidate.Entries.Count < 2))
                    continue;
                ranked.Add(candidate);
            }
            // Equal weights keep the order of first occurrence.
            List<Candidate> sorted = new List<Candidate>(ranked);
            sorted.Sort(delegate (Candidate a, Candidate b)
            {
                int compare = b.Weight.CompareTo(a.Weight);
                return compare != 0 ? compare : a.Order.CompareTo(b.Order);
            });

            int count;
            if (_params.AutoKeywordsCount)
            {
                count = 0;
                foreach (Candidate candidate in sorted)
                {
                    if (candidate.Entries.Count >= 2)
                        count++;
                }
                count = Math.Max(Math.Min(count, 20), Math.Min(5, sorted.Count));
            }
            else
            {
                count = Math.Max(0, _params.KeywordsCount);
                if (sorted.Count < count)
                {
                    warnings.Add(LocalizedMessages.CreateWarningMessage(5));
                    count = sorted.Count;
                }
            }
            for (int i = 0; i < count; i++)
            {
                Candidate candidate = sorted[i];
                string entityText = candidate.SameSurface ? candidate.Surface : candidate.Key;
                Entity entity = new Entity(EntityType.Keyword, document, "Keyword:" + candidate.Key, entityText, candidate.Entries);
                result.Add(new KeyValuePair<Entity, double>(entity, candidate.Weight));
            }
            return result;
        }

        private static void AddCandidate(Dictionary<string, Candidate> candidates, List<Candidate> order, string key, string surface, Fragment entry, double weight)
        {
            Candidate candidate;
            if (!candidates.TryGetValue(key, out candidate))
            {
                candidate = new Candidate();
                candidate.Key = key;
                candidate.Surface = surface;
                candidate.Order = order.Count;
                candidates.Add(key, candidate);
                order.Add(candidate);
            }
            else if (candidate.Surface != surface)
                candidate.SameSurface = false;
            candidate.Entries.Add(entry);
            candidate.Weight += weight;
        }

        private static bool HasLetter(string word)
        {
            foreach (char c in word)
            {
                if (char.IsLetter(c))
                    return true;
            }
            return false;
        }

        private static string DocumentLanguage(List<Sentence> sentences)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            string best = "ne";
            int max = 0;
            foreach (Sentence sentence in sentences)
            {
                string language = LanguagesUtilites.LanguageToXmlString(sentence.Language);
                int count;
                counts.TryGetValue(language, out count);
                counts[language] = ++count;
                if (count > max)
                {
                    max = count;
                    best = language;
                }
            }
            return best;
        }

        /// <summary>
        /// A word of the user's lists applies when it is in the neutral language or in the language
        /// of the text.
        /// </summary>
        private static bool LanguageMatches(CultureInfo itemLanguage, string documentLanguage)
        {
            if (itemLanguage == null)
                return true;
            string language = LanguagesUtilites.LanguageToXmlString(itemLanguage);
            return language == "ne" || language == "iv" || language == documentLanguage;
        }

        /// <summary>
        /// Links, dates and times, phone numbers and numbers, in this order; a place taken by one kind
        /// is not taken again by a later one.
        /// </summary>
        private static void FindNamedEntities(Document document, string text, Dictionary<string, Entity> entities)
        {
            bool[] taken = new bool[text.Length];
            AddEntities(document, text, UrlRegex, EntityType.Link, taken, entities, null);
            AddEntities(document, text, EmailRegex, EntityType.Link, taken, entities, null);
            AddEntities(document, text, DateRegex, EntityType.DateTime, taken, entities, null);
            AddEntities(document, text, PhoneRegex, EntityType.PhoneNumber, taken, entities, IsPhoneNumber);
            AddEntities(document, text, NumberRegex, EntityType.Number, taken, entities, null);
        }

        private static bool IsPhoneNumber(string value)
        {
            int digits = 0;
            foreach (char c in value)
            {
                if (char.IsDigit(c))
                    digits++;
            }
            return digits >= 7 && digits <= 15 && value.IndexOfAny(new[] { '+', '(', '-', '.' }) >= 0;
        }

        private static void AddEntities(Document document, string text, Regex regex, EntityType type, bool[] taken,
            Dictionary<string, Entity> entities, Predicate<string> accept)
        {
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                string value = match.Value.TrimEnd('.', ',', ';', ':', '!', '?');
                if (value.Length == 0 || (accept != null && !accept(value)))
                    continue;
                bool free = true;
                for (int i = match.Index; i < match.Index + value.Length && free; i++)
                    free = !taken[i];
                if (!free)
                    continue;
                for (int i = match.Index; i < match.Index + value.Length; i++)
                    taken[i] = true;
                string key = type + ":" + value.ToLowerInvariant();
                Entity entity;
                if (!entities.TryGetValue(key, out entity))
                {
                    entity = new Entity(type, document, key, value);
                    entities.Add(key, entity);
                }
                entity.Entries.Add(new Fragment(document, match.Index, value.Length));
            }
        }

        /// <summary>
        /// The top N sentences by the weight of the keywords they hold, in source order; N is the
        /// relative size (percent of all sentences, at least one) or the absolute size. Warning 6
        /// when the text has fewer sentences than ordered.
        /// </summary>
        private Digest MakeDigest(List<Sentence> sentences, List<KeyValuePair<Entity, double>> keywords, List<LogMessage> warnings)
        {
            int count;
            if (_params.DigestSizeMode == DigestSizeMode.Relative)
            {
                int percent = Math.Max(1, Math.Min(100, _params.RelativeDigestSize));
                count = Math.Max(1, (int)Math.Ceiling(sentences.Count * percent / 100.0));
            }
            else
                count = Math.Max(1, _params.AbsoluteDigestSize);
            if (count > sentences.Count)
            {
                warnings.Add(LocalizedMessages.CreateWarningMessage(6));
                count = sentences.Count;
            }

            double[] scores = new double[sentences.Count];
            foreach (KeyValuePair<Entity, double> keyword in keywords)
            {
                foreach (Fragment entry in keyword.Key.Entries)
                {
                    int index = FindSentence(sentences, entry.Start);
                    if (index >= 0)
                        scores[index] += keyword.Value;
                }
            }
            List<int> indexes = new List<int>();
            for (int i = 0; i < sentences.Count; i++)
                indexes.Add(i);
            indexes.Sort(delegate (int a, int b)
            {
                int compare = scores[b].CompareTo(scores[a]);
                return compare != 0 ? compare : a.CompareTo(b);
            });
            indexes = indexes.GetRange(0, count);
            indexes.Sort();
            List<ITextSource> chosen = new List<ITextSource>();
            foreach (int index in indexes)
                chosen.Add(sentences[index]);
            return new Digest(chosen);
        }

        private static int FindSentence(List<Sentence> sentences, int position)
        {
            int low = 0;
            int high = sentences.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                Sentence sentence = sentences[middle];
                if (position < sentence.Start)
                    high = middle - 1;
                else if (position >= sentence.Start + sentence.Length)
                    low = middle + 1;
                else
                    return middle;
            }
            return -1;
        }
    }
}
