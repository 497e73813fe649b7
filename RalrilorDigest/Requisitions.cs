using System;

namespace Ralrilor.Digest
{
    /// <summary>
    /// What a processing result holds. The ribbon names are aliases of the names the readers use:
    /// Collection is Digest, Entities is NamedEntities, and Authors is PersonInfo, which is the
    /// document structure (paragraphs and sentences) that comes with the source, so the view's
    /// source check box (SourceOrFontHtml: 1 and 16) asks for the source and its structure.
    /// </summary>
    [Flags]
    public enum Requisitions
    {
        /// <summary>
        /// Nothing requested.
        /// </summary>
        None = 0,

        /// <summary>
        /// Nothing requested; the same as None.
        /// </summary>
        Empty = None,

        /// <summary>
        /// The source text of each document.
        /// </summary>
        Source = 1,

        /// <summary>
        /// The keywords of each document.
        /// </summary>
        Keywords = 2,

        /// <summary>
        /// The named entities (numbers, links, phone numbers, dates) of each document.
        /// </summary>
        NamedEntities = 4,

        /// <summary>
        /// The named entities; the ribbon's name for NamedEntities.
        /// </summary>
        Entities = NamedEntities,

        /// <summary>
        /// The digest: the key sentences of each document.
        /// </summary>
        Digest = 8,

        /// <summary>
        /// The digest; the ribbon's name for Digest.
        /// </summary>
        Collection = Digest,

        /// <summary>
        /// The structure of each document: paragraphs and sentences with their offsets and language.
        /// </summary>
        Structure = 16,

        /// <summary>
        /// The information that rests on the source (its structure); dropped with the source when the
        /// source is too large to be kept.
        /// </summary>
        PersonInfo = Structure,

        /// <summary>
        /// The ribbon's name for PersonInfo, set together with Source by the source button.
        /// </summary>
        Authors = PersonInfo,

        /// <summary>
        /// The source with its structure, as the view's source check box asks for it.
        /// </summary>
        SourceOrFontHtml = Source | Structure
    }
}
