/*
 * Declares mutable data holders for channels, users and their profiles, topics and purposes, plus
 * the signed-in user. Each one exposes public get/set properties over private backing fields. The
 * setters do no validation or conversion: a setter stores whatever it is given, and the getter
 * hands back that same value or reference, so lists and nested objects are shared with whoever set
 * them. Hiding every backing field from the debugger means a watch window shows each value once,
 * under its property. The only behaviour beyond storage is Channel.GetChannelType, and Channel is
 * the only type whose constructor assigns anything.
 */
using System;
using System.Collections.Generic;
using Eto.Forms;
using Eto.Drawing;
using Newtonsoft.Json;
using System.Diagnostics;
using Slouch.SlackAPI;
using Eto.Threading;

namespace Slouch.SlackAPI {
	/// <summary>
	/// Three independent values with no rule linking them. Channel.topic holds one of these, and
	/// that property stays null on a new Channel until something assigns a Topic to it.
	/// </summary>
	public class Topic {
		/// <summary>
		/// With the Never state the debugger shows this value only through the value property;
		/// every backing field in the file carries the same marking.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _value;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _creator;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _last_set;

		/// <summary>
		/// Leaves value and creator null and last_set at 0, so callers reading a fresh Topic must
		/// expect nulls.
		/// </summary>
		public Topic(){
		}

		public string value {
			get {
				return this._value;
			}

			set {
				this._value = value;
			}
		}

		public string creator {
			get {
				return this._creator;
			}

			set {
				this._creator = value;
			}
		}

		public int last_set {
			get {
				return this._last_set;
			}

			set {
				this._last_set = value;
			}
		}

	}

	/// <summary>
	/// Same shape and behaviour as Topic but a distinct type, so a Topic cannot be assigned where a
	/// Purpose is expected. Channel.purpose holds one and starts null.
	/// </summary>
	public class Purpose {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _value;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _creator;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _last_set;

		public Purpose(){
		}

		public string value {
			get {
				return this._value;
			}

			set {
				this._value = value;
			}
		}

		public string creator {
			get {
				return this._creator;
			}

			set {
				this._creator = value;
			}
		}

		public int last_set {
			get {
				return this._last_set;
			}

			set {
				this._last_set = value;
			}
		}

	}

	/// <summary>
	/// Gathers one conversation's flags, identity, read state, membership and nested topic and
	/// purpose. Only user gets a non-null starting value; id, name, creator, last_read, latest,
	/// members, topic and purpose all start null, so code reading them from a new Channel must
	/// check for null first.
	/// </summary>
	public class Channel {
		/// <summary>
		/// SlackGroup is declared first and so has value 0, which is what an unassigned ChannelType
		/// variable holds. A new Channel does not report that kind: GetChannelType returns
		/// SlackChannel for it.
		/// </summary>
		public enum ChannelType {
			SlackGroup,
			SlackChannel,
			SlackIM
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_group;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_im;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_channel;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_general;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_member;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _user;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _created;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _creator;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_archived;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _has_pins;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_open;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _last_read;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Latest _latest;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _unread_count;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _unread_count_display;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<string> _members;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Topic _topic;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Purpose _purpose;

		public Channel(){
			// These five flag writes restate the false that a bool field already holds, so the
			// flags read false whether or not these lines run.
			this.is_group = false;
			this.is_im = false;
			this.is_channel = false;
			this.is_general = false;
			this.is_member = false;
			// Makes user read as an empty string rather than null until something else is assigned
			// to it.
			this.user = "";
		}

		/// <summary>
		/// Derives the kind from is_im and is_group alone, tested in that order; is_channel,
		/// is_general and every other field are ignored. Examples: is_im and is_group both true
		/// gives SlackIM, because the first test wins. is_group true alone gives SlackGroup. All
		/// flags false, as on a new Channel, falls through to SlackChannel even though is_channel
		/// is false.
		/// </summary>
		public Channel.ChannelType GetChannelType(){
			if (this.is_im) {
				return ChannelType.SlackIM;
			}
			else if (this.is_group) {
				return ChannelType.SlackGroup;
			}
			else {
				return ChannelType.SlackChannel;
			}
		}

		public bool is_group {
			get {
				return this._is_group;
			}

			set {
				this._is_group = value;
			}
		}

		public bool is_im {
			get {
				return this._is_im;
			}

			set {
				this._is_im = value;
			}
		}

		/// <summary>
		/// Stored and returned but never read by GetChannelType, so setting only this flag does not
		/// change the reported kind.
		/// </summary>
		public bool is_channel {
			get {
				return this._is_channel;
			}

			set {
				this._is_channel = value;
			}
		}

		public bool is_general {
			get {
				return this._is_general;
			}

			set {
				this._is_general = value;
			}
		}

		public bool is_member {
			get {
				return this._is_member;
			}

			set {
				this._is_member = value;
			}
		}

		/// <summary>
		/// The setter accepts null, so the empty-string start that the constructor gives is not a
		/// lasting guarantee.
		/// </summary>
		public string user {
			get {
				return this._user;
			}

			set {
				this._user = value;
			}
		}

		public string id {
			get {
				return this._id;
			}

			set {
				this._id = value;
			}
		}

		public string name {
			get {
				return this._name;
			}

			set {
				this._name = value;
			}
		}

		/// <summary>
		/// Kept as a raw 32-bit int; nothing in this type interprets it.
		/// </summary>
		public int created {
			get {
				return this._created;
			}

			set {
				this._created = value;
			}
		}

		public string creator {
			get {
				return this._creator;
			}

			set {
				this._creator = value;
			}
		}

		public bool is_archived {
			get {
				return this._is_archived;
			}

			set {
				this._is_archived = value;
			}
		}

		public bool has_pins {
			get {
				return this._has_pins;
			}

			set {
				this._has_pins = value;
			}
		}

		public bool is_open {
			get {
				return this._is_open;
			}

			set {
				this._is_open = value;
			}
		}

		/// <summary>
		/// A string, unlike the int created field and the unread counters, and nothing here parses
		/// or compares it.
		/// </summary>
		public string last_read {
			get {
				return this._last_read;
			}

			set {
				this._last_read = value;
			}
		}

		public Latest latest {
			get {
				return this._latest;
			}

			set {
				this._latest = value;
			}
		}

		/// <summary>
		/// unread_count and unread_count_display are independent fields. Setting one leaves the
		/// other unchanged, and neither rejects negative values.
		/// </summary>
		public int unread_count {
			get {
				return this._unread_count;
			}

			set {
				this._unread_count = value;
			}
		}

		public int unread_count_display {
			get {
				return this._unread_count_display;
			}

			set {
				this._unread_count_display = value;
			}
		}

		/// <summary>
		/// The setter stores the list reference itself, so later Add or Remove calls on that list
		/// by any holder show up through this property. It is null until assigned.
		/// </summary>
		public List<string> members {
			get {
				return this._members;
			}

			set {
				this._members = value;
			}
		}

		public Topic topic {
			get {
				return this._topic;
			}

			set {
				this._topic = value;
			}
		}

		public Purpose purpose {
			get {
				return this._purpose;
			}

			set {
				this._purpose = value;
			}
		}

	}

	/// <summary>
	/// A flat set of strings with no rule tying them together. For example, real_name and
	/// real_name_normalized are separate fields, and setting one leaves the other as it was. Every
	/// field starts null because the constructor assigns nothing.
	/// </summary>
	public class Profile {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _real_name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _real_name_normalized;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _email;

		/// <summary>
		/// Five separate image strings. None falls back to another when unset, so a caller wanting
		/// any image must pick one and check it for null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _image_24;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _image_32;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _image_48;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _image_72;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _image_192;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _first_name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _last_name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _title;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _skype;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _phone;

		public Profile(){
		}

		public string real_name {
			get {
				return this._real_name;
			}

			set {
				this._real_name = value;
			}
		}

		public string real_name_normalized {
			get {
				return this._real_name_normalized;
			}

			set {
				this._real_name_normalized = value;
			}
		}

		public string email {
			get {
				return this._email;
			}

			set {
				this._email = value;
			}
		}

		public string image_24 {
			get {
				return this._image_24;
			}

			set {
				this._image_24 = value;
			}
		}

		public string image_32 {
			get {
				return this._image_32;
			}

			set {
				this._image_32 = value;
			}
		}

		public string image_48 {
			get {
				return this._image_48;
			}

			set {
				this._image_48 = value;
			}
		}

		public string image_72 {
			get {
				return this._image_72;
			}

			set {
				this._image_72 = value;
			}
		}

		public string image_192 {
			get {
				return this._image_192;
			}

			set {
				this._image_192 = value;
			}
		}

		public string first_name {
			get {
				return this._first_name;
			}

			set {
				this._first_name = value;
			}
		}

		public string last_name {
			get {
				return this._last_name;
			}

			set {
				this._last_name = value;
			}
		}

		public string title {
			get {
				return this._title;
			}

			set {
				this._title = value;
			}
		}

		public string skype {
			get {
				return this._skype;
			}

			set {
				this._skype = value;
			}
		}

		public string phone {
			get {
				return this._phone;
			}

			set {
				this._phone = value;
			}
		}

	}

	/// <summary>
	/// Identity, flags and a nested Profile for one account. This type's real_name is stored apart
	/// from profile.real_name, and nothing keeps the two in step.
	/// </summary>
	public class User {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _deleted;

		/// <summary>
		/// Typed as object, so it accepts a value of any type, and callers must test its runtime
		/// type before using it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Object _status;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _color;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _real_name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _tz;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _tz_label;

		/// <summary>
		/// A raw int kept beside the tz and tz_label strings; nothing here checks that the three
		/// agree.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _tz_offset;

		/// <summary>
		/// Null on a new User, so reading profile.email or similar without a null check throws
		/// NullReferenceException when no Profile was assigned.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Profile _profile;

		/// <summary>
		/// The admin, owner and restriction flags are independent bools with no hierarchy enforced.
		/// For instance, is_primary_owner can be true while is_owner is false.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_admin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_owner;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_primary_owner;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_restricted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_ultra_restricted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _is_bot;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _has_files;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _presence;

		/// <summary>
		/// Nullable, unlike the other flags, so it has three states: null when never set, then true
		/// or false. Writing if (u.has_2fa) does not compile; compare with == true or call
		/// GetValueOrDefault instead.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool? _has_2fa;

		public User(){
		}

		public string id {
			get {
				return this._id;
			}

			set {
				this._id = value;
			}
		}

		public string name {
			get {
				return this._name;
			}

			set {
				this._name = value;
			}
		}

		public bool deleted {
			get {
				return this._deleted;
			}

			set {
				this._deleted = value;
			}
		}

		public Object status {
			get {
				return this._status;
			}

			set {
				this._status = value;
			}
		}

		public string color {
			get {
				return this._color;
			}

			set {
				this._color = value;
			}
		}

		public string real_name {
			get {
				return this._real_name;
			}

			set {
				this._real_name = value;
			}
		}

		public string tz {
			get {
				return this._tz;
			}

			set {
				this._tz = value;
			}
		}

		public string tz_label {
			get {
				return this._tz_label;
			}

			set {
				this._tz_label = value;
			}
		}

		public int tz_offset {
			get {
				return this._tz_offset;
			}

			set {
				this._tz_offset = value;
			}
		}

		public Profile profile {
			get {
				return this._profile;
			}

			set {
				this._profile = value;
			}
		}

		public bool is_admin {
			get {
				return this._is_admin;
			}

			set {
				this._is_admin = value;
			}
		}

		public bool is_owner {
			get {
				return this._is_owner;
			}

			set {
				this._is_owner = value;
			}
		}

		public bool is_primary_owner {
			get {
				return this._is_primary_owner;
			}

			set {
				this._is_primary_owner = value;
			}
		}

		public bool is_restricted {
			get {
				return this._is_restricted;
			}

			set {
				this._is_restricted = value;
			}
		}

		public bool is_ultra_restricted {
			get {
				return this._is_ultra_restricted;
			}

			set {
				this._is_ultra_restricted = value;
			}
		}

		public bool is_bot {
			get {
				return this._is_bot;
			}

			set {
				this._is_bot = value;
			}
		}

		public bool has_files {
			get {
				return this._has_files;
			}

			set {
				this._has_files = value;
			}
		}

		public string presence {
			get {
				return this._presence;
			}

			set {
				this._presence = value;
			}
		}

		public bool? has_2fa {
			get {
				return this._has_2fa;
			}

			set {
				this._has_2fa = value;
			}
		}

	}

	/// <summary>
	/// The signed-in user as rtm.start reports it.
	/// </summary>
	public class Self {
		/// <summary>
		/// These values are not linked to any User instance, so a User with the same id is not
		/// updated when these change.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _name;

		/// <summary>
		/// Null until assigned. Self declares no constructor, so the compiler-supplied one leaves
		/// all three fields null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SelfPrefs _prefs;

		public string id {
			get {
				return this._id;
			}

			set {
				this._id = value;
			}
		}

		public string name {
			get {
				return this._name;
			}

			set {
				this._name = value;
			}
		}

		public SelfPrefs prefs {
			get {
				return this._prefs;
			}

			set {
				this._prefs = value;
			}
		}

	}

	/// <summary>
	/// The workspace as rtm.start reports it; nothing reads its fields.
	/// </summary>
	public class Team {
	}

	/// <summary>
	/// A conversation's latest message; nothing reads its fields.
	/// </summary>
	public class Latest {
	}
}
