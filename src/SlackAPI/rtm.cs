/*
 * Mirrors a Slack real-time messaging connect response; the lowercase property names match the
 * JSON keys, so Json.NET can fill them without attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slouch.SlackAPI
{
    public class RTM
    {
        public bool ok { get; set; }
        public Self self { get; set; }
        public Team team { get; set; }
        public string latest_event_ts { get; set; }
        public List<Channel> channels { get; set; }
        /// <summary>
        /// Groups and direct-message conversations reuse the Channel shape.
        /// </summary>
        public List<Channel> groups { get; set; }
        public List<Channel> ims { get; set; }
        public int cache_ts { get; set; }
        public List<User> users { get; set; }
        public string cache_version { get; set; }
        public string cache_ts_version { get; set; }
        public List<Object> bots { get; set; }
        public string url { get; set; }
    }
}
