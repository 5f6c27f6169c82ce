/*
 * Holds the colour palette for the business updates feed, two preset palettes, and the JSON models
 * for a feed response and its items. Parse reads a raw JSON string in this order: the
 * "businessupdates" array item by item, then the optional next sequence number, then the count. If
 * anything throws along the way, it logs the message and returns null, so callers must check for
 * null before using the result.
 */
using System;
using System.Collections.Generic;
using AppLogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Controls
{
    /// <summary>
    /// Business Updates feed theme with Light/Dark palettes.
    /// </summary>
    public class BusinessUpdateTheme
    {
        public System.Drawing.Color FormBackground { get; set; }
        public System.Drawing.Color ListBackground { get; set; }
        public System.Drawing.Color HeaderBackground { get; set; }
        public System.Drawing.Color HeaderText { get; set; }
        public System.Drawing.Color TileBackground { get; set; }
        public System.Drawing.Color TileBorder { get; set; }
        public System.Drawing.Color PrimaryText { get; set; }
        public System.Drawing.Color LinkText { get; set; }
        public System.Drawing.Color LinkVisited { get; set; }
        public System.Drawing.Color PriceNeutral { get; set; }

        /// <summary>
        /// The expression-bodied getter builds a new instance on every read, so changing a palette
        /// obtained from Light or Dark never affects later reads.
        /// </summary>
        public static BusinessUpdateTheme Light => new BusinessUpdateTheme
        {
            FormBackground = System.Drawing.SystemColors.Control,
            ListBackground = System.Drawing.SystemColors.Control,
            HeaderBackground = System.Drawing.Color.FromArgb(60, 60, 60),
            HeaderText = System.Drawing.Color.White,
            TileBackground = System.Drawing.Color.FromArgb(230, 230, 230),
            TileBorder = System.Drawing.Color.FromArgb(200, 200, 200),
            PrimaryText = System.Drawing.Color.FromArgb(51, 51, 51),
            LinkText = System.Drawing.Color.FromArgb(0, 102, 204),
            LinkVisited = System.Drawing.Color.FromArgb(128, 0, 128),
            PriceNeutral = System.Drawing.Color.Black
        };

        public static BusinessUpdateTheme Dark => new BusinessUpdateTheme
        {
            FormBackground = System.Drawing.Color.FromArgb(24, 24, 28),
            ListBackground = System.Drawing.Color.FromArgb(24, 24, 28),
            HeaderBackground = System.Drawing.Color.FromArgb(45, 45, 50),
            HeaderText = System.Drawing.Color.FromArgb(230, 230, 230),
            TileBackground = System.Drawing.Color.FromArgb(40, 40, 46),
            TileBorder = System.Drawing.Color.FromArgb(70, 70, 78),
            PrimaryText = System.Drawing.Color.FromArgb(220, 220, 220),
            LinkText = System.Drawing.Color.FromArgb(102, 178, 255),
            LinkVisited = System.Drawing.Color.FromArgb(186, 132, 232),
            PriceNeutral = System.Drawing.Color.FromArgb(220, 220, 220)
        };

        /// <summary>
        /// Copies all ten colour properties; Color is a struct, so the copy and the source can then
        /// be changed independently.
        /// </summary>
        public BusinessUpdateTheme Clone() => new BusinessUpdateTheme
        {
            FormBackground = FormBackground,
            ListBackground = ListBackground,
            HeaderBackground = HeaderBackground,
            HeaderText = HeaderText,
            TileBackground = TileBackground,
            TileBorder = TileBorder,
            PrimaryText = PrimaryText,
            LinkText = LinkText,
            LinkVisited = LinkVisited,
            PriceNeutral = PriceNeutral
        };
    }

    /// <summary>
    /// Response envelope for the business updates feed.
    /// </summary>
    public class BusinessUpdateResponse
    {
        /// <summary>
        /// The empty default keeps the list non-null even when Parse finds no usable array.
        /// </summary>
        [JsonProperty("businessupdates")]
        public List<BusinessUpdate> BusinessUpdates { get; set; } = new List<BusinessUpdate>();

        /// <summary>
        /// Null when the feed sends no next sequence number.
        /// </summary>
        [JsonProperty("nextSeqNumber")]
        public int? NextSeqNumber { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        public static BusinessUpdateResponse Parse(string json)
        {
            try
            {
                // Parsing as an object means a top-level JSON array or malformed text throws and
                // is handled by the catch below.
                var root = JObject.Parse(json);
                var result = new BusinessUpdateResponse();
                // Only a JSON array is read; a missing key or any other value type leaves the
                // empty default list in place.
                if (root["businessupdates"] is JArray arr)
                {
                    result.BusinessUpdates = new List<BusinessUpdate>();
                    foreach (var child in arr)
                    {
                        // Elements that convert to null, such as a JSON null entry, are skipped
                        // rather than added.
                        var u = child.ToObject<BusinessUpdate>();
                        if (u != null) result.BusinessUpdates.Add(u);
                    }
                }
                // A missing key or an explicit JSON null both yield null.
                result.NextSeqNumber = root["nextSeqNumber"]?.ToObject<int?>();
                // A missing key gives 0.
                result.Count = root["count"]?.ToObject<int>() ?? 0;
                return result;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and no partial result is returned even if
                // the array was already read.
                Logs.Error("Failed to parse BusinessUpdateResponse: " + ex.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// A single business update from the feed.
    /// </summary>
    public class BusinessUpdate
    {
        [JsonProperty("seqNumber")]
        public int SeqNumber { get; set; }

        /// <summary>
        /// Non-nullable, so an item without this field keeps DateTime's default value.
        /// </summary>
        [JsonProperty("publishedTime")]
        public DateTime PublishedTime { get; set; }

        [JsonProperty("ticker")]
        public string Ticker { get; set; } = string.Empty;

        [JsonProperty("companyName")]
        public string CompanyName { get; set; } = string.Empty;

        /// <summary>
        /// ScripCode and Token carry no JsonProperty name, so ToObject binds them by their property
        /// names.
        /// </summary>
        public int ScripCode { get; set; }
        public int Token { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; } = string.Empty;

        [JsonProperty("documentType")]
        public string DocumentType { get; set; } = string.Empty;

        [JsonProperty("attachmentPdfUrl")]
        public string AttachmentPdfUrl { get; set; } = string.Empty;
    }
}
