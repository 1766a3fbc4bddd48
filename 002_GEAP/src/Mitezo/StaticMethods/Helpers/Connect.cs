using GEAP.StaticMethods.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GEAP.StaticMethods.Helpers
{
    /// <summary>
    /// A class that provides an easy and customizable method for binding an UI control's property to an object property.
    /// Also possible to set up some constraints and bindings on the UI.
    /// </summary>
    /// <typeparam name="TEventArgs">Type of event relevant to our control.</typeparam>
    public class PropertyLink<TEventArgs>
        where TEventArgs : EventArgs
    {
        /// <summary>
        /// Converter used between the control's and the model's value types.
        /// </summary>
        private readonly TypeConverter _converter;

        /// <summary>
        /// The event information chosen to monitor the params to be passed.
        /// </summary>
        private readonly EventInfo _eventInfo;

        /// <summary>
        /// Property information that's being monitored.
        /// </summary>
        private readonly PropertyInfo _propInfoSrc;

        /// <summary>
        /// Property of the target object to be updated.
        /// </summary>
        private PropertyInfo _propInfoTgt;

        /// <summary>
        /// Object to update
        /// </summary>
        private object _tgtObject;

        /// <summary>
        /// State if any invalid values (when converting) will be ignored.
        /// </summary>
        private bool _tolerateInvalidValues;

        /// <summary>
        /// Constrains to exercise when updating the properties.
        /// </summary>
        private readonly System.Collections.Generic.List<Constraint> _constraints;

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// Connection base on a property and its related event (exchanged when monitoring or updating the monitored).
        /// </summary>
        /// <param name="source">Source is always an object of inherited Control type.</param>
        /// <param name="propertyName">The desired UI property name connecting to the model.</param>
        /// <param name="eventName">The desired UI event that should handle the connection. Might be inferred from <paramref name="propertyName"/>.</param>
        /// <param name="converter">Instructions on how two objects of non-equal types are converted or not.</param>
        internal PropertyLink(Control source, string propertyName, string eventName, TypeConverter converter)
        {
            Type objType = source.GetType();
            // Keeps only the text after the last dot, so " textBox1.Text " becomes "Text".
            propertyName = trimName(propertyName);
            _converter = converter;

            _constraints = new System.Collections.Generic.List<Constraint>();
            _propInfoSrc = objType.GetProperty(propertyName);

            // When no event is given, it defaults to the property name plus "Changed": "Value"
            // gives "ValueChanged", "Checked" gives "CheckedChanged".
            eventName = string.IsNullOrWhiteSpace(eventName) ? propertyName + "Changed" : trimName(eventName);
            _eventInfo = objType.GetEvent(eventName);

            // Construction fails at once when the event does not exist on the control's type.
            if (_eventInfo == null)
            {
                throw new ArgumentException("There is no event called '" + eventName + "'");
            }

            SourceControl = source;
            // IsSet stays false until To runs. SetEnabledOn handlers do nothing before then.
            IsSet = false;
            IsEditing = false;
        }

        #region -SOURCE CONTROL PROPERTY EVENT BINDING-//

        /// <summary>
        /// State if the controls is in edit mode.
        /// </summary>
        public bool IsEditing
        {
            get;
            private set;
        }

        /// <summary>
        /// State if value has been set.
        /// </summary>
        public bool IsSet
        {
            get;
            private set;
        }

        /// <summary>
        /// The UI control whose property is linked.
        /// </summary>
        internal Control SourceControl
        {
            get;
        }

        /// <summary>
        /// Set the control that information should be monitored, using connected events.
        /// </summary>
        /// <param name="targetObj">Object to be updated.</param>
        /// <param name="propertyName">Property to be updated from UI control's changes.</param>
        /// <param name="useCurrentValue">Update the settings with property's current value.</param>
        /// <param name="tolerateInvalidValues">State if any invalid values (when converting) will be ignored.</param>
        /// <returns>Returs link.</returns>
        public PropertyLink<TEventArgs> To(object targetObj, string propertyName, bool useCurrentValue = true, bool tolerateInvalidValues = true)
        {
            _tgtObject = targetObj;
            Type objType = _tgtObject.GetType();
            _propInfoTgt = objType.GetProperty(trimName(propertyName));
            // An Action cannot be added to an event of another delegate type, so CreateDelegate
            // rebuilds it as the event's own type. It throws if the (object, TEventArgs) signature
            // is incompatible with that type.
            Action<object, TEventArgs> handler = this.handler;
            // Each call to To adds another subscription to the event.
            _eventInfo.AddEventHandler(SourceControl, Delegate.CreateDelegate(_eventInfo.EventHandlerType, handler.Target, handler.Method));
            // This is set before the initial transfer, so that transfer already honours the
            // tolerance setting.
            _tolerateInvalidValues = tolerateInvalidValues;

            if (useCurrentValue)
            {
                // The initial transfer runs model to UI: it reads the model property, converts to
                // the control property's type and writes the control.
                transferValues(_propInfoTgt, _tgtObject, _propInfoSrc, SourceControl, _propInfoSrc.PropertyType);
            }

            // IsSet becomes true only after the initial transfer, whether or not that transfer
            // failed and was tolerated.
            IsSet = true;
            return this;
        }

        //------------------------------------------------------------------------------------------------
        #endregion -SOURCE CONTROL PROPERTY EVENT BINDING-//

        //------------------------------------------------------------------------------------------------
        #region -CONSTRAINS-//

        /// <summary>
        /// Add a rule for evaluation from last time settings were updated.
        /// </summary>
        /// <param name="constraint">The rule to be applied every time settings are updated.s</param>
        private void appendConstraint(Constraint constraint)
        {
            _constraints.Add(constraint);
            // The constraint is applied at once, so the controlled control starts in a consistent
            // state. Precondition: To must already have run, since getCurrentValue reads
            // _propInfoTgt and _tgtObject.
            constraint.Evaluate(getCurrentValue());
        }

        /// <summary>
        /// Evaluate the controlling property set, evaluating the visible property every time something is set.
        /// </summary>
        /// <param name="otherControl">Control that should have the Visible property altered.</param>
        /// <param name="setVisible">Desired state for visible property.</param>
        /// <param name="matchingValues">Values to be checked against from the value set for this control.</param>
        /// <returns>This connect link.</returns>
        public PropertyLink<TEventArgs> ControllingVisibleSet(Control otherControl, bool setVisible, params object[] matchingValues)
        {
            // When the value is in matchingValues, otherControl.Visible becomes setVisible;
            // otherwise it becomes its opposite. With setVisible true and values {A}, a value of B
            // hides the control.
            appendConstraint(new VisibilityConstraint(otherControl, setVisible, matchingValues));
            return this;
        }

        /// <summary>
        /// Evaluate the controlling property set, evaluating the enabled property every time something is set.
        /// </summary>
        /// <param name="otherControl">Control that should have the Enabled property altered.</param>
        /// <param name="setEnabled">Desired state for enabled property.</param>
        /// <param name="matchingValues">Values to be checked against from the values set for this control.</param>
        /// <returns>This connect link.</returns>
        public PropertyLink<TEventArgs> ControllingEnableSet(Control otherControl, bool setEnabled, params object[] matchingValues)
        {
            appendConstraint(new EnableConstraint(otherControl, setEnabled, matchingValues));
            return this;
        }

        //------------------------------------------------------------------------------------------------
        #endregion -CONSTRAINS-//

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// Convert an enum or integer value into another enum type.
        /// </summary>
        /// <param name="from">the enum value to be converted.</param>
        /// <param name="toType">new enum' target type.</param>
        /// <returns>An object of same value above, but from toType assembly.</returns>
        private static object enumConvert(object from, Type toType)
        {
            // The unboxing cast succeeds only when the boxed value is an int or an enum whose
            // underlying type is int.
            int intFrom = (int)from;
            // Numbers not defined in toType become 0. With members 0..3, a value of 7 yields the
            // enum's 0 value.
            return Enum.ToObject(toType, Enum.IsDefined(toType, intFrom) ? intFrom : 0);
        }

        /// <summary>
        /// Remove folders from a full property name.
        /// </summary>
        /// <param name="nm">The name to be formated.</param>
        /// <returns>Formated name.</returns>
        private static string trimName(string nm)
        {
            return nm.Trim().Split('.').Last();
        }

        /// <summary>
        /// Convert between values type.
        /// </summary>
        /// <param name="value">object instance to be converted.</param>
        /// <param name="toType">target type.</param>
        /// <returns></returns>
        private object convertValue(object value, Type toType)
        {
            if (value == null)
            {
                return null;
            }

            Type fromType = value.GetType();

            // Conversion is tried in this order: direct assignment, then the converter in both
            // directions, then enum from int or enum, then enum from its exact name, then
            // IConvertible, then string formatting, then ChangeType. The final fallback is the
            // unchanged value.
            if (toType.IsAssignableFrom(fromType))
            {
                return value;
            }

            if (_converter != null)
            {
                // One converter serves both UI-to-model and model-to-UI transfers, so both
                // directions are tried.
                if (_converter.CanConvertTo(toType))
                {
                    return _converter.ConvertTo(value, toType);
                }

                if (_converter.CanConvertFrom(fromType))
                {
                    return _converter.ConvertFrom(value);
                }
            }

            if (toType.IsEnum && (fromType.IsEnum || (fromType == typeof(int))))
            {
                return enumConvert(value, toType);
            }

            // The string must equal a member name exactly, case included. "red" does not match
            // Red.
            if ((toType.IsEnum && fromType == typeof(string)) && Enum.GetNames(toType).Contains(value.ToString()))
            {
                return Enum.Parse(toType, value.ToString());
            }

            // Uses the current thread culture. Under pt-BR, "1,5" converts to 1.5 as a double.
            if (value is IConvertible convertible && typeof(IConvertible).IsAssignableFrom(toType))
            {
                return convertible.ToType(toType, Thread.CurrentThread.CurrentCulture);
            }

            if (toType == typeof(string))
            {
                if (value is IFormattable formattable)
                {
                    return formattable.ToString(null, Thread.CurrentThread.CurrentCulture);
                }

                return value.ToString();
            }

            try
            {
                return Convert.ChangeType(value, toType);
            }
            catch
            {
                // Returning the original value leaves it to SetValue to reject it. transferValues
                // then tolerates or rethrows that error.
                return value;
            }
        }

        /// <summary>
        /// Handle link's event, updating their values, if link contitions are met.
        /// </summary>
        /// <param name="sender">Control site object.</param>
        /// <param name="e">Events passed information.</param>
        private void handler(object sender, TEventArgs e)
        {
            // Setting a property inside transferValues can raise the watched event again. This
            // guard keeps that event from transferring the value back.
            if (IsEditing)
            {
                return;
            }

            if (SourceControl.IsDisposed)
            {
                return;
            }

            // The UI-to-model direction converts the control's value to the model property's type.
            transferValues(_propInfoSrc, SourceControl, _propInfoTgt, _tgtObject, _propInfoTgt.PropertyType);
        }

        /// <summary>
        /// Get current targeted value.
        /// </summary>
        /// <returns>The object monitored.</returns>
        private object getCurrentValue()
        {
            return _propInfoTgt.GetValue(_tgtObject);
        }

        /// <summary>
        /// Transfer values from model to UI or vice-versa, whatever's selected.
        /// Also possible to set visibility from transfer.
        /// </summary>
        /// <param name="pisrc">Source property.</param>
        /// <param name="srcObj">Source instance.</param>
        /// <param name="pitgt">Target proeprty.</param>
        /// <param name="tgtObj">Targe instance.</param>
        /// <param name="toType">Target type.</param>
        private void transferValues(PropertyInfo pisrc, object srcObj, PropertyInfo pitgt, object tgtObj, Type toType)
        {
            try
            {
                // IsEditing is set before SetValue, so change events raised by the write are
                // ignored by handler.
                IsEditing = true;
                object value = pisrc.GetValue(srcObj);
                value = convertValue(value, toType);
                pitgt.SetValue(tgtObj, value);

                // Constraints receive the converted value. That value is in the model's type for
                // UI-to-model transfers, but in the control's type for the initial transfer in To.
                foreach (Constraint cons in _constraints)
                {
                    cons.Evaluate(value);
                }
            }
            catch (Exception)
            {
                // When tolerated, the exception is dropped and any constraints not yet evaluated
                // are skipped for this change.
                if (_tolerateInvalidValues)
                {
                    // just ignore.
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // This resets even when the exception is rethrown; otherwise every later event
                // would be ignored.
                IsEditing = false; //always do.
            }
        }

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// A class that handles internal constraints evaluation.
        /// </summary>
        private abstract class Constraint
        {
            /// <summary>
            /// The control which will be changed.
            /// </summary>
            private readonly Control _tgtCtrl;

            /// <summary>
            /// The last evaluation performed (including the matching values).
            /// </summary>
            private bool? _lastEvaluated;

            /// <summary>
            /// Params to be matched for rule evaluation.
            /// </summary>
            private System.Collections.Generic.IReadOnlyList<object> MatchingValues { get; }

            protected abstract void OnEvaluated(Control ctrl, object value, bool isMatch);

            /// <summary>
            /// Create an instance of constraint.
            /// </summary>
            /// <param name="tgtCtrl">Control that will act on constraint evaluation.</param>
            /// <param name="matchingValues">Parameters to be matched for constraint evaluation.</param>
            protected Constraint(Control tgtCtrl, params object[] matchingValues)
            {
                _tgtCtrl = tgtCtrl;
                MatchingValues = matchingValues;
            }

            /// <summary>
            /// Perform constraint evaluation. Whenever the match result is the same as the last evaluation, nothing is performed.
            /// </summary>
            /// <param name="value">The value checked on constraint.</param>
            public void Evaluate(object value)
            {
                bool isMatch = OnEvaluating(_tgtCtrl, MatchingValues, value);

                // Control properties are written only when the match result changes. The first
                // evaluation always applies, because _lastEvaluated starts null.
                if (_lastEvaluated.HasValue && _lastEvaluated.Value == isMatch)
                {
                    return;
                }

                _lastEvaluated = isMatch;
                OnEvaluated(_tgtCtrl, value, isMatch);
            }

            /// <summary>
            /// Evaluate a constraint check, based upón matching values and last value assigned evaluation.
            /// </summary>
            /// <param name="ctrl">Control that'll be target for evaluation.</param>
            /// <param name="parameters">Values to be check against current value evaluation.</param>
            /// <param name="value">Current expression evaluation.</param>
            /// <returns></returns>
            protected virtual bool OnEvaluating(Control ctrl, System.Collections.Generic.IReadOnlyList<object> parameters, object value)
            {
                // Contains uses Equals, so the types must agree: a boxed int 1 does not match an
                // enum value 1 or 1L. A null value never matches, even when null is listed.
                return value != null && parameters.Contains(value);
            }
        }

        /// <summary>
        /// Constraint for visibility on evaluation.
        /// </summary>
        private class VisibilityConstraint : Constraint
        {
            /// <summary>
            /// Boolean for visible property.
            /// </summary>
            private readonly bool _setVisible;

            public VisibilityConstraint(Control tgtCtrl, bool setVisible, params object[] matchingValues)
                : base(tgtCtrl, matchingValues)
            {
                _setVisible = setVisible;
            }

            protected override void OnEvaluated(Control ctrl, object value, bool isMatch)
            {
                // Visible is setVisible on a match and its opposite otherwise.
                ctrl.Visible = (_setVisible == isMatch);
            }
        }

        /// <summary>
        /// Constraint for enabled property on evaluation.
        /// </summary>
        private class EnableConstraint : Constraint
        {
            /// <summary>
            /// Boolean for Enabled property
            /// </summary>
            private readonly bool _setEnabled;

            public EnableConstraint(Control tgtCtrl, bool setEnabled, params object[] matchingValues)
                : base(tgtCtrl, matchingValues)
            {
                _setEnabled = setEnabled;
            }

            protected override void OnEvaluated(Control ctrl, object value, bool isMatch)
            {
                // Enabled is setEnabled on a match and its opposite otherwise.
                ctrl.Enabled = (_setEnabled == isMatch);
            }
        }
    }

    /// <summary>
    /// Link between UI controls and model's properties.
    /// </summary>
    public static class PropertyLinkMethods
    {
        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <typeparam name="TEventArgs">Property type related to control.</typeparam>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<TEventArgs> Connect<TEventArgs>(this Control ctrl, string propertyName)
            where TEventArgs : EventArgs
        {
            return new PropertyLink<TEventArgs>(ctrl, propertyName, null, null);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <typeparam name="TEventArgs">Property type related to control.</typeparam>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="eventName">Connection event to update the property with.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<TEventArgs> Connect<TEventArgs>(this Control ctrl, string propertyName, string eventName)
            where TEventArgs : EventArgs
        {
            return new PropertyLink<TEventArgs>(ctrl, propertyName, eventName, null);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <typeparam name="TEventArgs">Property type related to control.</typeparam>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="converter">An param converter between types from model and control.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<TEventArgs> Connect<TEventArgs>(this Control ctrl, string propertyName, TypeConverter converter)
            where TEventArgs : EventArgs
        {
            return new PropertyLink<TEventArgs>(ctrl, propertyName, null, converter);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <typeparam name="TEventArgs">Property type related to control.</typeparam>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="eventName">Connection event to update the property with.</param>
        /// <param name="converter">An param converter between types from model and control.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<TEventArgs> Connect<TEventArgs>(this Control ctrl, string propertyName, string eventName, TypeConverter converter)
            where TEventArgs : EventArgs
        {
            return new PropertyLink<TEventArgs>(ctrl, propertyName, eventName, converter);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<EventArgs> Connect(this Control ctrl, string propertyName)
        {
            return new PropertyLink<EventArgs>(ctrl, propertyName, null, null);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="eventName">Connection event to update the property with.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<EventArgs> Connect(this Control ctrl, string propertyName, string eventName)
        {
            return new PropertyLink<EventArgs>(ctrl, propertyName, eventName, null);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="converter">An param converter between types from model and control.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<EventArgs> Connect(this Control ctrl, string propertyName, TypeConverter converter)
        {
            return new PropertyLink<EventArgs>(ctrl, propertyName, null, converter);
        }

        /// <summary>
        /// Create an UI link between control courrent value and a valid model's property.
        /// </summary>
        /// <param name="ctrl">Control site.</param>
        /// <param name="propertyName">The target property name, which will be set with control current value.</param>
        /// <param name="eventName">Connection event to update the property with.</param>
        /// <param name="converter">An param converter between types from model and control.</param>
        /// <returns>The LINK class.</returns>
        public static PropertyLink<EventArgs> Connect(this Control ctrl, string propertyName, string eventName, TypeConverter converter)
        {
            return new PropertyLink<EventArgs>(ctrl, propertyName, eventName, converter);
        }

        /// <summary>
        /// Connect a enum to a listbox control.
        /// </summary>
        /// <typeparam name="TEnum">Enumarated type to be set.</typeparam>
        /// <param name="lsCtrl">The listbox control itself.</param>
        /// <param name="valueMember">The value member set on the listbox control.</param>
        /// <param name="options">Option values to be filled. If nothing is set, the whole enum options are filled up.</param>
        /// <returns>The link class.</returns>
        public static PropertyLink<EventArgs> Connect<TEnum>(this ListControl lsCtrl, string valueMember, params TEnum[] options)
            where TEnum : struct, Enum
        {
            // ListControl has no BeginUpdate, so redraw is suspended per concrete type while the
            // data source is filled. Other ListControl types are filled without suspension.
            switch (lsCtrl)
            {
                case ComboBox cbBox:
                    cbBox.BeginUpdate();
                    break;

                case ListBox lBox:
                    lBox.BeginUpdate();
                    break;
            }

            PropertyLink<EventArgs> link = connectToListBase(lsCtrl, valueMember, options);

            switch (lsCtrl)
            {
                case ComboBox cbBox:
                    cbBox.EndUpdate();
                    // This returns the same link that the fall-through path would return.
                    return link;

                case ListBox lBox:
                    lBox.EndUpdate();
                    break;
            }

            return link;
        }

        /// <summary>
        /// Connect a enum to a listbox control.
        /// </summary>
        /// <typeparam name="TEnum">Enumarated type to be set.</typeparam>
        /// <param name="lsCtrl">The listbox control itself.</param>
        /// <param name="options">Option values to be filled. If nothing is set, the whole enum options are filled up.</param>
        /// <returns>The link class.</returns>
        public static PropertyLink<EventArgs> Connect<TEnum>(this ListControl lsCtrl, params TEnum[] options)
            where TEnum : struct, Enum
        {
            // Uses "Value" as the ValueMember of the bound items.
            return lsCtrl.Connect("Value", options);
        }

        /// <summary>
        /// Connect an UI element to it's checked property.
        /// </summary>
        /// <param name="checkBox">Control instance to be connect to.</param>
        /// <returns>The link class.</returns>
        public static PropertyLink<EventArgs> Connect(this CheckBox checkBox)
        {
            // The event defaults to CheckedChanged.
            return checkBox.Connect("Checked");
        }

        /// <summary>
        /// Connect an UI element to it's value property.
        /// </summary>
        /// <param name="numUpDown">Control instance to be connect to.</param>
        /// <returns>The link class.</returns>
        public static PropertyLink<EventArgs> Connect(this NumericUpDown numUpDown)
        {
            // The event defaults to ValueChanged.
            return numUpDown.Connect("Value");
        }

        /// <summary>
        /// Makes the link's control enabled only while lsControl's SelectedValue is one of options.
        /// With no options, nothing is subscribed and Enabled is never changed here.
        /// </summary>
        public static PropertyLink<EventArgs> SetEnabledOn<TEnum>(this PropertyLink<EventArgs> link, ListControl lsControl, params TEnum[] options)
            where TEnum : struct, Enum
        {
            if (options.Any())
            {
                lsControl.SelectedValueChanged -= amf;
                lsControl.SelectedValueChanged += amf;
            }

            return link;

            void amf(object sender, EventArgs e)
            {
                // Skipped until To has run, during a transfer, and once the control is disposed.
                if (link.IsSet && !link.IsEditing && !link.SourceControl.IsDisposed)
                {
                    // SelectedValue must be a boxed TEnum; any other type, including null,
                    // disables the control.
                    link.SourceControl.Enabled = (lsControl.SelectedValue is TEnum val) && options.Contains(val);
                }
            }
        }

        //----------------------------------------------------------------------------------------------------
        #region -PRIVATE METHODS-//

        private static PropertyLink<EventArgs> connectToListBase<TEnum>(this ListControl lsControl, string valueMember, TEnum[] options)
            where TEnum : struct, Enum
        {
            // With no options, every value of TEnum is listed. Each item's index is its position
            // in this list, not the enum's numeric value.
            var bindingList = new BindingList<EnumOptionAttribute.ListItem>(
                (options.Length == 0 ? (TEnum[])Enum.GetValues(typeof(TEnum)) : options)
                    .Select((opt, i) => new EnumOptionAttribute.ListItem(
                            i,
                            opt as Enum,
                            opt.GetDisplayText(),
                            opt.GetValueText()))
                    .ToList());

            lsControl.DataSource = bindingList;
            lsControl.DisplayMember = "DisplayText";
            // ValueMember must name a property of the list items, or WinForms throws
            // ArgumentException once a DataSource is set.
            lsControl.ValueMember = valueMember;

            // Links SelectedValue, which defaults to the SelectedValueChanged event, using the
            // list item converter for conversions.
            return lsControl.Connect("SelectedValue", EnumOptionAttribute.ListItem.Converter);
        }

        //----------------------------------------------------------------------------------------------------
        #endregion -PRIVATE METHODS-//
    }
}
