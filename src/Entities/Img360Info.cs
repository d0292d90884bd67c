/*
 * Holds a record's views as one JSON string column and parses them on demand into Img360View
 * objects. Each Img360View lists Img360ViewInfo items, whose five lists pair a language code with
 * a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;

namespace GALREVAN.ContentService.Entities
{
    public class Img360Info
    {
        public Guid Id { get; set; }

        public string PrimaryLanguage { get; set; }

        // The views as stored: a JSON array of Img360View.
        public string Views { get; set; }

        /// <summary>
        /// Parses again on each read, so edits to the returned list never reach Views.
        /// </summary>
        [NotMapped]
        public List<Img360View> ViewsObject => JsonSerializer.Deserialize<List<Img360View>>(Views);
    }

    public class Img360View
    {
        public List<Img360ViewInfo> ViewInfos { get; set; } = new();
    }

    public class Img360ViewInfo
    {
        /// <summary>
        /// A key missing from the JSON leaves these lists empty, not null.
        /// </summary>
        public List<LanguageValue> Titles { get; set; } = new();
        public List<LanguageValue> Contents { get; set; } = new();
        public List<LanguageValue> ShortInfos { get; set; } = new();
        public List<LanguageValue> Audios { get; set; } = new();
        public List<LanguageValue> Videos { get; set; } = new();
    }

    public class LanguageValue
    {
        public string LanguageCode { get; set; }
        public string Value { get; set; }
    }
}
