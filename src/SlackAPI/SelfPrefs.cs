/*
 * Holds a flat set of preference values as plain data. Each public property reads and writes
 * exactly one private field of its own, with no validation, conversion, events or locking in
 * between. No field is initialized and no constructor is declared, so a new instance made through
 * the implicit public parameterless constructor starts with false for every bool, 0 for every int,
 * and null for every string and for the single object-typed value. No member reads or writes
 * another member's field, so setters may be called in any order and a read always returns whatever
 * was last assigned to that one property.
 */
namespace Slouch.SlackAPI
{
    /// <summary>
    /// The class overrides neither Equals nor GetHashCode, so two instances holding identical
    /// values still compare unequal with == and act as different dictionary keys. When content
    /// matters, compare property by property. Renaming a public property changes the name every
    /// caller and any name-based mapping sees, even though the backing field would stay the same.
    /// </summary>
    public class SelfPrefs
    {
        /// <summary>
        /// Backs highlight_words even though the names differ, so look for hwords when tracing
        /// writes inside the class. The text is stored exactly as given: it is null until assigned,
        /// and an empty string stays distinct from null.
        /// </summary>
        string hwords;

        public string highlight_words {
            get {
                return hwords;
            }
            set {
                // Stores the reference as passed, with no trimming, splitting or null check. Any
                // structure inside the text has to be parsed by whoever reads it.
                hwords = value;
            }
        }

        /// <summary>
        /// Backs user_colors under a different name. Like every string here, it is one opaque value
        /// that the class never parses.
        /// </summary>
        string ucolors;

        public string user_colors {
            get {
                return ucolors;
            }
            set {
                ucolors = value;
            }
        }

        /// <summary>
        /// Defaults to false. Like every bool in this class it has only two states, so a value that
        /// was never assigned reads exactly like an explicit false.
        /// </summary>
        bool _color_names_in_list;

        public bool color_names_in_list {
            get {
                return _color_names_in_list;
            }
            set {
                _color_names_in_list = value;
            }
        }

        bool _growls_enabled;

        public bool growls_enabled {
            get {
                return _growls_enabled;
            }
            set {
                _growls_enabled = value;
            }
        }

        /// <summary>
        /// Backs tz under a different name. Nothing checks that the text names a real zone, so any
        /// string, an empty one or null reads back unchanged.
        /// </summary>
        string timezone;

        public string tz {
            get {
                return timezone;
            }
            set {
                timezone = value;
            }
        }

        /// <summary>
        /// Backs push_dm_alert under a different name. It is independent of push_mention_alert and
        /// push_everything, and setting one of them never changes the others.
        /// </summary>
        bool dm_alert;

        public bool push_dm_alert {
            get {
                return dm_alert;
            }
            set {
                dm_alert = value;
            }
        }

        bool _push_mention_alert;

        public bool push_mention_alert {
            get {
                return _push_mention_alert;
            }
            set {
                _push_mention_alert = value;
            }
        }

        bool _push_everything;

        /// <summary>
        /// Setting this to true leaves push_dm_alert and push_mention_alert as they were. Any
        /// precedence among the three flags is decided by the code that reads them.
        /// </summary>
        public bool push_everything {
            get {
                return _push_everything;
            }
            set {
                _push_everything = value;
            }
        }

        /// <summary>
        /// Accepts any Int32, negatives included. For example, assigning -30 stores -30 and the
        /// getter returns -30. Its starting 0 cannot be told apart from an explicitly assigned 0.
        /// </summary>
        int _push_idle_wait;

        public int push_idle_wait {
            get {
                return _push_idle_wait;
            }
            set {
                _push_idle_wait = value;
            }
        }

        string _push_sound;

        public string push_sound {
            get {
                return _push_sound;
            }
            set {
                _push_sound = value;
            }
        }

        /// <summary>
        /// push_loud_channels, push_mention_channels and push_loud_channels_set are three separate
        /// strings. The class does not split, deduplicate or cross-check them, so they can hold
        /// values that disagree with one another.
        /// </summary>
        string _push_loud_channels;

        public string push_loud_channels {
            get {
                return _push_loud_channels;
            }
            set {
                _push_loud_channels = value;
            }
        }

        string _push_mention_channels;

        public string push_mention_channels {
            get {
                return _push_mention_channels;
            }
            set {
                _push_mention_channels = value;
            }
        }

        string _push_loud_channels_set;

        public string push_loud_channels_set {
            get {
                return _push_loud_channels_set;
            }
            set {
                _push_loud_channels_set = value;
            }
        }

        /// <summary>
        /// Typed as string, unlike the bool email flags around it. Callers compare its text, and a
        /// value that is null or does not match is simply stored.
        /// </summary>
        string _email_alerts;

        public string email_alerts {
            get {
                return _email_alerts;
            }
            set {
                _email_alerts = value;
            }
        }

        /// <summary>
        /// A plain Int32 that the class does not interpret. Its range is -2,147,483,648 to
        /// 2,147,483,647, and a wider number needs an explicit narrowing cast by the caller before
        /// it can be assigned. Any value that fits, 0 and negatives included, reads back unchanged.
        /// </summary>
        int _email_alerts_sleep_until;

        public int email_alerts_sleep_until {
            get {
                return _email_alerts_sleep_until;
            }
            set {
                _email_alerts_sleep_until = value;
            }
        }

        bool _email_misc;

        public bool email_misc {
            get {
                return _email_misc;
            }
            set {
                _email_misc = value;
            }
        }

        bool _email_weekly;

        public bool email_weekly {
            get {
                return _email_weekly;
            }
            set {
                _email_weekly = value;
            }
        }

        /// <summary>
        /// Independent of seen_welcome_2 and the onboarding flags, so setting one does not mark the
        /// others.
        /// </summary>
        bool _welcome_message_hidden;

        public bool welcome_message_hidden {
            get {
                return _welcome_message_hidden;
            }
            set {
                _welcome_message_hidden = value;
            }
        }

        /// <summary>
        /// Backs all_channels_loud under a different name. Nothing links it to loud_channels or
        /// never_channels: setting it to true leaves both strings untouched, so readers must decide
        /// which one wins.
        /// </summary>
        bool a_chan_loud;

        public bool all_channels_loud {
            get {
                return a_chan_loud;
            }
            set {
                a_chan_loud = value;
            }
        }

        /// <summary>
        /// Backs loud_channels under a different name. It is a single string, not a collection, and
        /// it is not checked against never_channels for overlap.
        /// </summary>
        string ch_loud;

        public string loud_channels {
            get {
                return ch_loud;
            }
            set {
                ch_loud = value;
            }
        }

        /// <summary>
        /// Backs never_channels under a different name. It is stored verbatim and kept apart from
        /// the loud_channels strings.
        /// </summary>
        string ch_never;

        public string never_channels {
            get {
                return ch_never;
            }
            set {
                ch_never = value;
            }
        }

        /// <summary>
        /// A separate string from loud_channels. Assigning one does not update the other.
        /// </summary>
        string _loud_channels_set;

        public string loud_channels_set {
            get {
                return _loud_channels_set;
            }
            set {
                _loud_channels_set = value;
            }
        }

        bool _show_member_presence;

        public bool show_member_presence {
            get {
                return _show_member_presence;
            }
            set {
                _show_member_presence = value;
            }
        }

        /// <summary>
        /// Free text with no allowed set enforced. Any string assigned here reads back as is.
        /// </summary>
        string _search_sort;

        public string search_sort {
            get {
                return _search_sort;
            }
            set {
                _search_sort = value;
            }
        }

        /// <summary>
        /// expand_inline_imgs, expand_internal_inline_imgs and expand_snippets are three
        /// independent flags. None of them implies or clears another.
        /// </summary>
        bool _expand_inline_imgs;

        public bool expand_inline_imgs {
            get {
                return _expand_inline_imgs;
            }
            set {
                _expand_inline_imgs = value;
            }
        }

        bool _expand_internal_inline_imgs;

        public bool expand_internal_inline_imgs {
            get {
                return _expand_internal_inline_imgs;
            }
            set {
                _expand_internal_inline_imgs = value;
            }
        }

        bool _expand_snippets;

        public bool expand_snippets {
            get {
                return _expand_snippets;
            }
            set {
                _expand_snippets = value;
            }
        }

        /// <summary>
        /// Backs posts_formatting_guide under a shortened field name.
        /// </summary>
        bool fmt_guide;

        public bool posts_formatting_guide {
            get {
                return fmt_guide;
            }
            set {
                fmt_guide = value;
            }
        }

        /// <summary>
        /// A plain bool that stays false until assigned. It is the only property in its group with
        /// a digit in its name.
        /// </summary>
        bool _seen_welcome_2;

        public bool seen_welcome_2 {
            get {
                return _seen_welcome_2;
            }
            set {
                _seen_welcome_2 = value;
            }
        }

        /// <summary>
        /// Backs seen_ssb_prompt under a different name.
        /// </summary>
        bool ssb_seen;

        public bool seen_ssb_prompt {
            get {
                return ssb_seen;
            }
            set {
                ssb_seen = value;
            }
        }

        /// <summary>
        /// Backs seen_spaces_new_xp_tooltip. It is not tied to spaces_new_xp_banner_dismissed, so
        /// each has to be set separately.
        /// </summary>
        bool xp_tooltip_seen;

        public bool seen_spaces_new_xp_tooltip {
            get {
                return xp_tooltip_seen;
            }
            set {
                xp_tooltip_seen = value;
            }
        }

        bool _spaces_new_xp_banner_dismissed;

        public bool spaces_new_xp_banner_dismissed {
            get {
                return _spaces_new_xp_banner_dismissed;
            }
            set {
                _spaces_new_xp_banner_dismissed = value;
            }
        }

        bool _search_only_my_channels;

        public bool search_only_my_channels {
            get {
                return _search_only_my_channels;
            }
            set {
                _search_only_my_channels = value;
            }
        }

        /// <summary>
        /// emoji_mode and emoji_use are both strings that are kept apart from each other. Neither
        /// one is validated against a list of allowed values.
        /// </summary>
        string _emoji_mode;

        public string emoji_mode {
            get {
                return _emoji_mode;
            }
            set {
                _emoji_mode = value;
            }
        }

        string _emoji_use;

        public string emoji_use {
            get {
                return _emoji_use;
            }
            set {
                _emoji_use = value;
            }
        }

        /// <summary>
        /// invited, uploaded and created_ch back has_invited, has_uploaded and has_created_channel
        /// under different names. All three start false and change only through their setters.
        /// </summary>
        bool invited;

        public bool has_invited {
            get {
                return invited;
            }
            set {
                invited = value;
            }
        }

        bool uploaded;

        public bool has_uploaded {
            get {
                return uploaded;
            }
            set {
                uploaded = value;
            }
        }

        bool created_ch;

        public bool has_created_channel {
            get {
                return created_ch;
            }
            set {
                created_ch = value;
            }
        }

        /// <summary>
        /// One string rather than a list. The class does no splitting, so an empty string and null
        /// are the two values that hold nothing.
        /// </summary>
        string _search_exclude_channels;

        public string search_exclude_channels {
            get {
                return _search_exclude_channels;
            }
            set {
                _search_exclude_channels = value;
            }
        }

        /// <summary>
        /// Backs messages_theme under a different name. It is kept apart from sidebar_theme, so
        /// changing one theme leaves the other alone.
        /// </summary>
        string msgs_theme;

        public string messages_theme {
            get {
                return msgs_theme;
            }
            set {
                msgs_theme = value;
            }
        }

        /// <summary>
        /// Backs webapp_spellcheck under a shortened field name.
        /// </summary>
        bool spellck;

        public bool webapp_spellcheck {
            get {
                return spellck;
            }
            set {
                spellck = value;
            }
        }

        /// <summary>
        /// no_joined_overlays and no_created_overlays are worded as negatives, so true turns the
        /// behaviour off. The class itself gives neither value any meaning.
        /// </summary>
        bool _no_joined_overlays;

        public bool no_joined_overlays {
            get {
                return _no_joined_overlays;
            }
            set {
                _no_joined_overlays = value;
            }
        }

        bool _no_created_overlays;

        public bool no_created_overlays {
            get {
                return _no_created_overlays;
            }
            set {
                _no_created_overlays = value;
            }
        }

        bool _dropbox_enabled;

        public bool dropbox_enabled {
            get {
                return _dropbox_enabled;
            }
            set {
                _dropbox_enabled = value;
            }
        }

        bool _seen_domain_invite_reminder;

        public bool seen_domain_invite_reminder {
            get {
                return _seen_domain_invite_reminder;
            }
            set {
                _seen_domain_invite_reminder = value;
            }
        }

        bool _seen_member_invite_reminder;

        public bool seen_member_invite_reminder {
            get {
                return _seen_member_invite_reminder;
            }
            set {
                _seen_member_invite_reminder = value;
            }
        }

        /// <summary>
        /// Independent of autoplay_chat_sounds, new_msg_snd and push_sound. Setting it to true does
        /// not clear or change any of those values.
        /// </summary>
        bool _mute_sounds;

        public bool mute_sounds {
            get {
                return _mute_sounds;
            }
            set {
                _mute_sounds = value;
            }
        }

        bool _arrow_history;

        public bool arrow_history {
            get {
                return _arrow_history;
            }
            set {
                _arrow_history = value;
            }
        }

        bool _tab_ui_return_selects;

        public bool tab_ui_return_selects {
            get {
                return _tab_ui_return_selects;
            }
            set {
                _tab_ui_return_selects = value;
            }
        }

        /// <summary>
        /// Backs obey_inline_img_limit under a different name.
        /// </summary>
        bool in_img_limit;

        public bool obey_inline_img_limit {
            get {
                return in_img_limit;
            }
            set {
                in_img_limit = value;
            }
        }

        /// <summary>
        /// Holds text for new_msg_snd, not a flag. It is stored and returned unchanged, null by
        /// default.
        /// </summary>
        string _new_msg_snd;

        public string new_msg_snd {
            get {
                return _new_msg_snd;
            }
            set {
                _new_msg_snd = value;
            }
        }

        /// <summary>
        /// collapsible and collapsible_by_click are separate bools. Setting the second one to true
        /// while the first is false is allowed.
        /// </summary>
        bool _collapsible;

        public bool collapsible {
            get {
                return _collapsible;
            }
            set {
                _collapsible = value;
            }
        }

        bool _collapsible_by_click;

        public bool collapsible_by_click {
            get {
                return _collapsible_by_click;
            }
            set {
                _collapsible_by_click = value;
            }
        }

        /// <summary>
        /// Backs require_at under a different name.
        /// </summary>
        bool req_at;

        public bool require_at {
            get {
                return req_at;
            }
            set {
                req_at = value;
            }
        }

        /// <summary>
        /// Backs ssb_space_window under a different name. The string is not interpreted.
        /// </summary>
        string space_window;

        public string ssb_space_window {
            get {
                return space_window;
            }
            set {
                space_window = value;
            }
        }

        /// <summary>
        /// Typed as string, while the neighbouring mac_ssb_bullet is a bool, so callers handling
        /// both need different comparisons.
        /// </summary>
        string _mac_ssb_bounce;

        public string mac_ssb_bounce {
            get {
                return _mac_ssb_bounce;
            }
            set {
                _mac_ssb_bounce = value;
            }
        }

        bool _mac_ssb_bullet;

        public bool mac_ssb_bullet {
            get {
                return _mac_ssb_bullet;
            }
            set {
                _mac_ssb_bullet = value;
            }
        }

        bool _expand_non_media_attachments;

        public bool expand_non_media_attachments {
            get {
                return _expand_non_media_attachments;
            }
            set {
                _expand_non_media_attachments = value;
            }
        }

        /// <summary>
        /// Backs show_typing under a different name.
        /// </summary>
        bool typing;

        public bool show_typing {
            get {
                return typing;
            }
            set {
                typing = value;
            }
        }

        /// <summary>
        /// A plain flag with no effect inside the class. It changes only when it is assigned.
        /// </summary>
        bool _pagekeys_handled;

        public bool pagekeys_handled {
            get {
                return _pagekeys_handled;
            }
            set {
                _pagekeys_handled = value;
            }
        }

        /// <summary>
        /// Backs last_snippet_type under a different name. It stays null until a value is assigned.
        /// </summary>
        string last_snip_type;

        public string last_snippet_type {
            get {
                return last_snip_type;
            }
            set {
                last_snip_type = value;
            }
        }

        /// <summary>
        /// An int rather than a bool, so it can hold more than two states, and the class restricts
        /// it to none of them. For example, assigning 2 stores 2 and assigning -1 stores -1.
        /// </summary>
        int _display_real_names_override;

        public int display_real_names_override {
            get {
                return _display_real_names_override;
            }
            set {
                _display_real_names_override = value;
            }
        }

        /// <summary>
        /// Defaults to false. The class formats nothing itself.
        /// </summary>
        bool _time24;

        public bool time24 {
            get {
                return _time24;
            }
            set {
                _time24 = value;
            }
        }

        /// <summary>
        /// The property name and the field name match apart from the leading underscore. The suffix
        /// tbt is used as it stands.
        /// </summary>
        bool _enter_is_special_in_tbt;

        public bool enter_is_special_in_tbt {
            get {
                return _enter_is_special_in_tbt;
            }
            set {
                _enter_is_special_in_tbt = value;
            }
        }

        /// <summary>
        /// graphic_smilies and convert_smilies back graphic_emoticons and convert_emoticons, and
        /// the field and property names differ. The two flags are independent of each other.
        /// </summary>
        bool graphic_smilies;

        public bool graphic_emoticons {
            get {
                return graphic_smilies;
            }
            set {
                graphic_smilies = value;
            }
        }

        bool convert_smilies;

        public bool convert_emoticons {
            get {
                return convert_smilies;
            }
            set {
                convert_smilies = value;
            }
        }

        bool _autoplay_chat_sounds;

        public bool autoplay_chat_sounds {
            get {
                return _autoplay_chat_sounds;
            }
            set {
                _autoplay_chat_sounds = value;
            }
        }

        /// <summary>
        /// Independent of emoji_mode and emoji_use. This is a bool while those two are strings.
        /// </summary>
        bool _ss_emojis;

        public bool ss_emojis {
            get {
                return _ss_emojis;
            }
            set {
                _ss_emojis = value;
            }
        }

        /// <summary>
        /// Free text for sidebar_behavior with no enforced set of values.
        /// </summary>
        string _sidebar_behavior;

        public string sidebar_behavior {
            get {
                return _sidebar_behavior;
            }
            set {
                _sidebar_behavior = value;
            }
        }

        /// <summary>
        /// The seen_onboarding_* flags, together with onboarding_cancelled, are each stored on
        /// their own. Setting onboarding_cancelled to true does not mark any seen_ flag, and it
        /// does not reset onboarding_slackbot_conversation_step.
        /// </summary>
        bool _seen_onboarding_start;

        public bool seen_onboarding_start {
            get {
                return _seen_onboarding_start;
            }
            set {
                _seen_onboarding_start = value;
            }
        }

        bool _onboarding_cancelled;

        public bool onboarding_cancelled {
            get {
                return _onboarding_cancelled;
            }
            set {
                _onboarding_cancelled = value;
            }
        }

        /// <summary>
        /// Not linked to onboarding_slackbot_conversation_step. A true here next to a step of 0 is
        /// a state the class allows.
        /// </summary>
        bool _seen_onboarding_slackbot_conversation;

        public bool seen_onboarding_slackbot_conversation {
            get {
                return _seen_onboarding_slackbot_conversation;
            }
            set {
                _seen_onboarding_slackbot_conversation = value;
            }
        }

        bool _seen_onboarding_channels;

        public bool seen_onboarding_channels {
            get {
                return _seen_onboarding_channels;
            }
            set {
                _seen_onboarding_channels = value;
            }
        }

        bool _seen_onboarding_direct_messages;

        public bool seen_onboarding_direct_messages {
            get {
                return _seen_onboarding_direct_messages;
            }
            set {
                _seen_onboarding_direct_messages = value;
            }
        }

        bool _seen_onboarding_invites;

        public bool seen_onboarding_invites {
            get {
                return _seen_onboarding_invites;
            }
            set {
                _seen_onboarding_invites = value;
            }
        }

        bool _seen_onboarding_search;

        public bool seen_onboarding_search {
            get {
                return _seen_onboarding_search;
            }
            set {
                _seen_onboarding_search = value;
            }
        }

        bool _seen_onboarding_recent_mentions;

        public bool seen_onboarding_recent_mentions {
            get {
                return _seen_onboarding_recent_mentions;
            }
            set {
                _seen_onboarding_recent_mentions = value;
            }
        }

        bool _seen_onboarding_starred_items;

        public bool seen_onboarding_starred_items {
            get {
                return _seen_onboarding_starred_items;
            }
            set {
                _seen_onboarding_starred_items = value;
            }
        }

        bool _seen_onboarding_private_groups;

        public bool seen_onboarding_private_groups {
            get {
                return _seen_onboarding_private_groups;
            }
            set {
                _seen_onboarding_private_groups = value;
            }
        }

        /// <summary>
        /// Any Int32 is accepted, and nothing bounds it or ties it to the onboarding flags. For
        /// example, setting 5 stores 5 without touching seen_onboarding_slackbot_conversation, and
        /// there is no increment helper, so advancing means reading the value, adding one and
        /// assigning it back.
        /// </summary>
        int _onboarding_slackbot_conversation_step;

        public int onboarding_slackbot_conversation_step {
            get {
                return _onboarding_slackbot_conversation_step;
            }
            set {
                _onboarding_slackbot_conversation_step = value;
            }
        }

        /// <summary>
        /// Defaults to false, like every bool here.
        /// </summary>
        bool _mark_msgs_read_immediately;

        public bool mark_msgs_read_immediately {
            get {
                return _mark_msgs_read_immediately;
            }
            set {
                _mark_msgs_read_immediately = value;
            }
        }

        /// <summary>
        /// Backs start_scroll_at_oldest under a different name.
        /// </summary>
        bool scroll_at_oldest;

        public bool start_scroll_at_oldest {
            get {
                return scroll_at_oldest;
            }
            set {
                scroll_at_oldest = value;
            }
        }

        /// <summary>
        /// Backs snippet_editor_wrap_long_lines under a shortened field name.
        /// </summary>
        bool snip_wrap;

        public bool snippet_editor_wrap_long_lines {
            get {
                return snip_wrap;
            }
            set {
                snip_wrap = value;
            }
        }

        /// <summary>
        /// A plain flag whose name is used as it stands. It has no behaviour inside the class.
        /// </summary>
        bool _ls_disabled;

        public bool ls_disabled {
            get {
                return _ls_disabled;
            }
            set {
                _ls_disabled = value;
            }
        }

        /// <summary>
        /// sb_theme and sb_theme_custom back sidebar_theme and sidebar_theme_custom_values.
        /// Assigning a new theme does not clear the custom values string, and that string is stored
        /// unparsed.
        /// </summary>
        string sb_theme;

        public string sidebar_theme {
            get {
                return sb_theme;
            }
            set {
                sb_theme = value;
            }
        }

        string sb_theme_custom;

        public string sidebar_theme_custom_values {
            get {
                return sb_theme_custom;
            }
            set {
                sb_theme_custom = value;
            }
        }

        /// <summary>
        /// f_key_search and k_key_omnibox are independent bools. Both can be true at the same time.
        /// </summary>
        bool _f_key_search;

        public bool f_key_search {
            get {
                return _f_key_search;
            }
            set {
                _f_key_search = value;
            }
        }

        bool _k_key_omnibox;

        public bool k_key_omnibox {
            get {
                return _k_key_omnibox;
            }
            set {
                _k_key_omnibox = value;
            }
        }

        /// <summary>
        /// Independent of mac_speak_voice and mac_speak_speed. Those keep their values whatever
        /// this flag holds.
        /// </summary>
        bool _speak_growls;

        public bool speak_growls {
            get {
                return _speak_growls;
            }
            set {
                _speak_growls = value;
            }
        }

        string _mac_speak_voice;

        public string mac_speak_voice {
            get {
                return _mac_speak_voice;
            }
            set {
                _mac_speak_voice = value;
            }
        }

        /// <summary>
        /// Any Int32 is accepted, with no minimum, maximum or unit enforced here. Assigning 0 or a
        /// negative number reads back as that same number.
        /// </summary>
        int _mac_speak_speed;

        public int mac_speak_speed {
            get {
                return _mac_speak_speed;
            }
            set {
                _mac_speak_speed = value;
            }
        }

        bool _comma_key_prefs;

        public bool comma_key_prefs {
            get {
                return _comma_key_prefs;
            }
            set {
                _comma_key_prefs = value;
            }
        }

        /// <summary>
        /// at_channel_suppressed_channels and push_at_channel_suppressed_channels are two separate
        /// strings. Writing one leaves the other as it was.
        /// </summary>
        string _at_channel_suppressed_channels;

        public string at_channel_suppressed_channels {
            get {
                return _at_channel_suppressed_channels;
            }
            set {
                _at_channel_suppressed_channels = value;
            }
        }

        string _push_at_channel_suppressed_channels;

        public string push_at_channel_suppressed_channels {
            get {
                return _push_at_channel_suppressed_channels;
            }
            set {
                _push_at_channel_suppressed_channels = value;
            }
        }

        /// <summary>
        /// Defaults to false and changes only through its setter.
        /// </summary>
        bool _prompted_for_email_disabling;

        public bool prompted_for_email_disabling {
            get {
                return _prompted_for_email_disabling;
            }

            set {
                _prompted_for_email_disabling = value;
            }
        }

        bool _full_text_extracts;

        public bool full_text_extracts {
            get {
                return _full_text_extracts;
            }
            set {
                _full_text_extracts = value;
            }
        }

        /// <summary>
        /// Independent of full_text_extracts. The class never combines the two.
        /// </summary>
        bool _no_text_in_notifications;

        public bool no_text_in_notifications {
            get {
                return _no_text_in_notifications;
            }
            set {
                _no_text_in_notifications = value;
            }
        }

        /// <summary>
        /// One opaque string. Any structure inside it is up to the code that reads and writes it.
        /// </summary>
        string _muted_channels;

        public string muted_channels {
            get {
                return _muted_channels;
            }
            set {
                _muted_channels = value;
            }
        }

        /// <summary>
        /// no_macssb1_banner and no_winssb1_banner are separate flags, and setting one has no
        /// effect on the other.
        /// </summary>
        bool _no_macssb1_banner;

        public bool no_macssb1_banner {
            get {
                return _no_macssb1_banner;
            }
            set {
                _no_macssb1_banner = value;
            }
        }

        bool _no_winssb1_banner;

        public bool no_winssb1_banner {
            get {
                return _no_winssb1_banner;
            }
            set {
                _no_winssb1_banner = value;
            }
        }

        bool _no_omnibox_in_channels;

        public bool no_omnibox_in_channels {
            get {
                return _no_omnibox_in_channels;
            }
            set {
                _no_omnibox_in_channels = value;
            }
        }

        /// <summary>
        /// A count held as a plain Int32. Updating it is a two-step read and write done by the
        /// caller, for example reading 3 and assigning 4. Concurrent updaters can therefore lose a
        /// step, because no lock or atomic operation is involved.
        /// </summary>
        int _k_key_omnibox_auto_hide_count;

        public int k_key_omnibox_auto_hide_count {
            get {
                return _k_key_omnibox_auto_hide_count;
            }
            set {
                _k_key_omnibox_auto_hide_count = value;
            }
        }

        bool _hide_user_group_info_pane;

        public bool hide_user_group_info_pane {
            get {
                return _hide_user_group_info_pane;
            }
            set {
                _hide_user_group_info_pane = value;
            }
        }

        /// <summary>
        /// Independent of mentions_exclude_at_channels further down. The class does not enforce any
        /// combination of the two.
        /// </summary>
        bool _mentions_exclude_at_user_groups;

        public bool mentions_exclude_at_user_groups {
            get {
                return _mentions_exclude_at_user_groups;
            }
            set {
                _mentions_exclude_at_user_groups = value;
            }
        }

        bool _privacy_policy_seen;

        public bool privacy_policy_seen {
            get {
                return _privacy_policy_seen;
            }
            set {
                _privacy_policy_seen = value;
            }
        }

        bool _search_exclude_bots;

        public bool search_exclude_bots {
            get {
                return _search_exclude_bots;
            }
            set {
                _search_exclude_bots = value;
            }
        }

        /// <summary>
        /// A plain bool. The class does no matching itself.
        /// </summary>
        bool _fuzzy_matching;

        public bool fuzzy_matching {
            get {
                return _fuzzy_matching;
            }
            set {
                _fuzzy_matching = value;
            }
        }

        bool _load_lato_2;

        public bool load_lato_2 {
            get {
                return _load_lato_2;
            }
            set {
                _load_lato_2 = value;
            }
        }

        bool _fuller_timestamps;

        public bool fuller_timestamps {
            get {
                return _fuller_timestamps;
            }
            set {
                _fuller_timestamps = value;
            }
        }

        /// <summary>
        /// An int stored without interpretation. It starts at 0 and accepts any value in the Int32
        /// range.
        /// </summary>
        int _last_seen_at_channel_warning;

        public int last_seen_at_channel_warning {
            get {
                return _last_seen_at_channel_warning;
            }
            set {
                _last_seen_at_channel_warning = value;
            }
        }

        bool _flex_resize_window;

        public bool flex_resize_window {
            get {
                return _flex_resize_window;
            }
            set {
                _flex_resize_window = value;
            }
        }

        /// <summary>
        /// msg_preview, msg_preview_displaces and msg_preview_persistent are three independent
        /// flags. Turning msg_preview off leaves the other two as they were.
        /// </summary>
        bool _msg_preview;

        public bool msg_preview {
            get {
                return _msg_preview;
            }
            set {
                _msg_preview = value;
            }
        }

        bool _msg_preview_displaces;

        public bool msg_preview_displaces {
            get {
                return _msg_preview_displaces;
            }
            set {
                _msg_preview_displaces = value;
            }
        }

        bool _msg_preview_persistent;

        public bool msg_preview_persistent {
            get {
                return _msg_preview_persistent;
            }
            set {
                _msg_preview_persistent = value;
            }
        }

        bool _emoji_autocomplete_big;

        public bool emoji_autocomplete_big {
            get {
                return _emoji_autocomplete_big;
            }
            set {
                _emoji_autocomplete_big = value;
            }
        }

        /// <summary>
        /// Independent of winssb_window_flash_behavior, which is a string rather than a bool.
        /// </summary>
        bool _winssb_run_from_tray;

        public bool winssb_run_from_tray {
            get {
                return _winssb_run_from_tray;
            }
            set {
                _winssb_run_from_tray = value;
            }
        }

        string _winssb_window_flash_behavior;

        public string winssb_window_flash_behavior {
            get {
                return _winssb_window_flash_behavior;
            }
            set {
                _winssb_window_flash_behavior = value;
            }
        }

        /// <summary>
        /// Not tied to two_factor_type. This flag can be true while the type is still null, and the
        /// reverse is also possible.
        /// </summary>
        bool _two_factor_auth_enabled;

        public bool two_factor_auth_enabled {
            get {
                return _two_factor_auth_enabled;
            }
            set {
                _two_factor_auth_enabled = value;
            }
        }

        /// <summary>
        /// Typed as object, so it accepts any reference, and a value type such as a bool or int is
        /// boxed when assigned. Readers should test the runtime type, for example with is, before
        /// casting, because a direct cast to the wrong type throws InvalidCastException and the
        /// default value is null.
        /// </summary>
        object _two_factor_type;

        public object two_factor_type {
            get {
                return _two_factor_type;
            }
            set {
                _two_factor_type = value;
            }
        }

        bool _mentions_exclude_at_channels;

        public bool mentions_exclude_at_channels {
            get {
                return _mentions_exclude_at_channels;
            }
            set {
                _mentions_exclude_at_channels = value;
            }
        }

        /// <summary>
        /// confirm_clear_all_unreads and confirm_user_marked_away are separate flags, each
        /// defaulting to false.
        /// </summary>
        bool _confirm_clear_all_unreads;

        public bool confirm_clear_all_unreads {
            get {
                return _confirm_clear_all_unreads;
            }
            set {
                _confirm_clear_all_unreads = value;
            }
        }

        bool _confirm_user_marked_away;

        public bool confirm_user_marked_away {
            get {
                return _confirm_user_marked_away;
            }
            set {
                _confirm_user_marked_away = value;
            }
        }

        /// <summary>
        /// A plain flag stored independently of dropbox_enabled.
        /// </summary>
        bool _box_enabled;

        public bool box_enabled {
            get {
                return _box_enabled;
            }
            set {
                _box_enabled = value;
            }
        }

        bool _seen_single_emoji_msg;

        public bool seen_single_emoji_msg {
            get {
                return _seen_single_emoji_msg;
            }
            set {
                _seen_single_emoji_msg = value;
            }
        }

        /// <summary>
        /// The last stored flag. The name is used as it stands, and the value defaults to false
        /// like the rest.
        /// </summary>
        bool _confirm_sh_call_start;

        public bool confirm_sh_call_start {
            get {
                return _confirm_sh_call_start;
            }
            set {
                _confirm_sh_call_start = value;
            }
        }
    }
}
