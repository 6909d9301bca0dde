/*
 * Holds three optional criteria (a date range, a user id and an action), each stored beside its
 * own on/off flag. Every value sits in a private field behind a plain get/set property. The
 * constructors and the two date setter methods write those same fields, so every route leaves the
 * same kind of state, stored as given without checks.
 */
using System;

namespace Audit_Trail_Viewer {
    /// <summary>
    /// Lets the runtime serializer persist an instance; every field is a bool, DateTime or String.
    /// </summary>
    [Serializable]
    public class FilterParameter {

        private bool _useDate = false;
        /// <summary>
        /// The default bounds are parsed from fixed strings, and the parameterless constructor
        /// parses the same two strings again, so the two places must be kept equal.
        /// </summary>
        private DateTime _dateFrom = DateTime.Parse("2001-01-01 00:00:00");
        private DateTime _dateTo = DateTime.Parse("2099-12-31 23:59:59");

        private bool _useUser = false;
        private String _userid = "";

        private bool _useAction = false;
        private String _action = "";

        public bool UseDate {
            get {
                return _useDate;
            }
            set {
                _useDate = value;
            }
        }
        public DateTime DateFrom {
            get {
                return _dateFrom;
            }
            set {
                _dateFrom = value;
            }
        }
        public DateTime DateTo {
            get {
                return _dateTo;
            }
            set {
                _dateTo = value;
            }
        }
        public bool UseUser {
            get {
                return _useUser;
            }
            set {
                _useUser = value;
            }
        }
        public String UserId {
            get {
                return _userid;
            }
            set {
                _userid = value;
            }
        }
        public bool UseAction {
            get {
                return _useAction;
            }
            set {
                _useAction = value;
            }
        }
        public String Action {
            get {
                return _action;
            }
            set {
                _action = value;
            }
        }
        /// <summary>
        /// Chains to the full constructor with every flag off, the same date bounds as the field
        /// initializers and empty strings.
        /// </summary>
        public FilterParameter()
            : this(false, DateTime.Parse("2001-01-01 00:00:00"), DateTime.Parse("2099-12-31 23:59:59"), false, "", false, "") {
        }

        public FilterParameter(bool useDate, 
                                DateTime dateFrom, 
                                DateTime dateTo, 
                                bool useUser, 
                                String userid, 
                                bool useAction, 
                                String action) {
            _useDate = useDate;
            _dateFrom = dateFrom;
            _dateTo = dateTo;
            _useUser = useUser;
            _userid = userid;
            _useAction = useAction;
            _action = action;
        }
        /// <summary>
        /// Writes the same field as the DateFrom setter; setToDate below likewise matches DateTo.
        /// </summary>
        public void setFromDate(DateTime fromDT) {
            _dateFrom = fromDT;
        }
        public void setToDate(DateTime toDT) {
            _dateTo = toDT;
        }
    }
}
