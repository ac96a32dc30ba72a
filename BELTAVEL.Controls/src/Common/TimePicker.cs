/*
 * A spin box that edits a time of day as four two-digit fields (hours, minutes, seconds and
 * hundredths), shown as text like 00:00:00.00 with the culture's decimal separator. _index picks
 * the active field and Selection turns it into a character offset. Arrow keys, mouse clicks, ':'
 * and the separator move the active field, while digits and up/down rewrite only its two
 * characters through ReplaceSelection. Typed text reaches _currentValue when Value is read or
 * ValidateEditText runs, both parsing through GetTime. Setting Value formats the text back through
 * GetTimeString and UpdateEditText, then raises ValueChanged. BeginInit and EndInit hold back text
 * updates during initialization.
 */
namespace BELTAVEL.Controls.Common
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using System.ComponentModel;

    /// <summary>
    /// Displays a time in hh:mm:ss.ff format
    /// </summary>
    [DesignerCategory("")]
    public class TimePicker : UpDownBase, ISupportInitialize 
    {
        private Color _borderColor = Color.Black;
        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;
    
        static int WM_PAINT = 0x000F;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The border is drawn after the base has handled WM_PAINT, so it lies on top of what
            // the control painted, using a Graphics over the whole window.
            if (m.Msg == WM_PAINT)
            {
                Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                ControlPaint.DrawBorder(g, rect, _borderColor, _borderStyle);
                g.Dispose();
            }
        }

        /// <summary>
        /// Setting the color invalidates the control, so the border is redrawn in the new color on
        /// the next paint.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Highest field index: 0 is hours, 1 minutes, 2 seconds and 3 hundredths.
        /// </summary>
        private const int MAX_INDEX = 3;
        /// <summary>
        /// Active field, kept within 0..MAX_INDEX; Selection multiplies it by 3 to find the field's
        /// first character.
        /// </summary>
        private int _index;

        // The DateTime object that represents the value of the TimePicker control.
        private DateTime _currentValue = new DateTime(0);

        /// <summary>
        /// Set when Value changes so the next UpdateEditText rewrites the text; it is cleared once
        /// the text is written.
        /// </summary>
        private bool _currentValueChanged;

        private EventHandler _onValueChanged;

        /// <summary>
        /// True between BeginInit and EndInit; while set, UpdateEditText returns without touching
        /// the text.
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// Initializes a new instance of the TimePicker Class.
        /// </summary>
        public TimePicker()
            : base()
        {
            char decimalSeparatorChar = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // The text is built in the same shape as GetTimeString, so GetTime finds the fields at
            // offsets 0, 3, 6 and 9.
            this.Text = string.Format("00:00:00{0}00", decimalSeparatorChar);
            // Highlights the hours field, matching the starting _index of 0.
            this.Select(0, 2);
            this.UserEdit = false; //Prevent the control from parsing bogus data in the edit text
        }

        /// <summary>
        /// Gets or sets the time assigned to the control.
        /// </summary>
        public DateTime Value
        {
            get
            {
                if (this.UserEdit)
                {
                    // When the user has typed, the text is parsed first, so the returned value
                    // reflects the edit; a failed parse leaves the old value.
                    this.ValidateEditText();
                }

                return _currentValue;
            }

            set
            {
                string newTime = this.GetTimeString(value);
                string currentTimeString = this.GetTimeString(_currentValue);
                // Values are compared as formatted text, so a change smaller than a hundredth, or
                // one only in the date, is ignored and raises no event.
                if (newTime != currentTimeString)
                {
                    _currentValue = value;
                    _currentValueChanged = true;
                    // The text is updated before listeners run, so handlers see text that matches
                    // the new value.
                    this.UpdateEditText();
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the Value property has changed.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add 
            { 
                _onValueChanged += value; 
            }

            remove 
            { 
                _onValueChanged -= value; 
            }
        }

        /// <summary>
        /// Decrements the selected time field. This method is called
        /// when the down button is pressed.
        /// </summary>
        public override void DownButton()
        {
            this.SubtractValue();
        }

        /// <summary>
        /// Increments the selected time field. This method is called when the up 
        /// button is pressed.
        /// </summary>
        public override void UpButton()
        {
            this.AddValue();
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            // Assigning the same value does nothing in the setter; the UpdateEditText that follows
            // writes any change held back while _initializing was set.
            this.Value = _currentValue;
            this.UpdateEditText();
        }

        /// <summary>
        /// Updates the displayed text when the value has been changed.
        /// The text is formatted with the decimal separator of the current culture.
        /// </summary>
        protected override void UpdateEditText()
        {
            if (_initializing)
            {
                // If the object is initializing, the object value might have changed because
                // the input string was parsed, but the text should not be updated
                return;
            }

            if (_currentValueChanged)
            {
                _currentValueChanged = false;
                // ChangingText tells UpDownBase that the next text change comes from code, so it
                // is not counted as a user edit.
                this.ChangingText = true;
                //The DateTime Value property holds the time settings, not the current DateTime.
                //So we need only the time component of the string.
                this.Text = GetTimeString(_currentValue); 
            }
        }

        /// <summary>
        /// Parses the text displayed in the control into the value and
        /// refreshes the display.
        /// </summary>
        protected override void ValidateEditText()
        {
            // Parsing may set Value and mark it changed; UpdateEditText then writes any pending
            // change back to the text.
            this.ParseEditText();
            this.UpdateEditText();
        }

        protected void OnValueChanged(EventArgs e)
        {
            if (_onValueChanged != null)
            {
                _onValueChanged(this, e);
            }
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            char decimalSeparatorChar = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (e.KeyChar == ':')
            {
                // ':' steps through hours, minutes and seconds only: from index 2 or above it
                // returns to 0, so it never lands on hundredths.
                if (_index >= (MAX_INDEX - 1))
                {
                    _index = 0;
                    this.Select(this.Selection, 2);
                }
                else
                {
                    _index++;
                    this.Select(this.Selection, 2);
                }
            }
            else if (e.KeyChar == decimalSeparatorChar)
            {
               // The separator jumps from seconds to hundredths and from hundredths back to hours;
               // in hours or minutes it does nothing.
               if (_index >= MAX_INDEX)
                {
                    _index = 0;
                    this.Select(this.Selection, 2);
                }
               else if (_index == (MAX_INDEX - 1))
               {
                   _index++;
                   this.Select(this.Selection, 2);
               }
            }
            else if (char.IsDigit(e.KeyChar))
            {
                // Digits shift in from the right: the two shown digits plus the new one form a
                // number, and if it is under the field's limit its last two digits remain. In
                // minutes, "05" then 7 gives 057, which is 57 and under 60, so the field shows
                // "57". Typing 8 next gives 578, which is over the limit, so the field becomes
                // "08".
                int arrow = this.Selection;
                if ((arrow + 2) <= this.Text.Length)
                {
                    string str = this.Text.Substring(arrow, 2);
                    str = str + e.KeyChar.ToString();
                    int value;
                    int.TryParse(str, out value);
                    // Exclusive upper limits per field index: 24 hours, 60 minutes, 60 seconds,
                    // 100 hundredths.
                    int[] maxValues = new int[]{24, 60, 60, 100};
                    if (value >= maxValues[_index])
                    {
                        str = "0" + e.KeyChar.ToString();
                    }
                    else
                    {
                        str = value.ToString().PadLeft(2, '0');
                    }
                    this.ReplaceSelection(str);
                }
            }
            // Every key is marked handled, so the text box never inserts characters itself; keys
            // other than those above, Backspace included, do nothing.
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // The sample is 11 characters, so width is one character's width. Each field plus
                // its separator spans 3 characters. With a 88-pixel sample, the boundaries fall at
                // 24, 48, 72 and 96, so a click at x=50 selects seconds.
                Size size = TextRenderer.MeasureText("00:00:00.00", this.Font);
                double width = size.Width / 11.0;
                for (int i = 0; i <= MAX_INDEX; i++)
                {
                    if (e.X <= (i + 1) * 3 * width)
                    {
                        _index = i;
                        this.Select(this.Selection, 2);
                        return;
                    }
                }
            }

        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Reselects the active field so focusing the control highlights its two digits.
            this.Select(this.Selection, 2);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.Select(this.Selection, 2);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // This only runs after user typing, and it writes text only if a value change is
            // pending.
            if (this.UserEdit)
            {
                this.UpdateEditText();
            }

            // A zero-length selection removes the field highlight when focus leaves.
            this.Select(this.Selection, 0);
        }


        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                // CheckIndex wraps the index: Right from hundredths goes to hours, and Left from
                // hours goes to hundredths.
                _index++;
                this.CheckIndex();
                this.Select(this.Selection, 2);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Left)
            {
                _index--;
                this.CheckIndex();
                this.Select(this.Selection, 2);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Up)
            {
                // Up and Down change the active field the same way as the spin buttons.
                this.AddValue();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Down)
            {
                this.SubtractValue();
                e.Handled = true;
            }
        }

        private void ParseEditText()
        {
            try
            {
                // Empty text is skipped, and any exception is swallowed, leaving Value unchanged.
                if (!string.IsNullOrEmpty(this.Text))
                {
                    this.Value = this.GetTime(this.Text);
                }
            }
            catch
            {
            }
        }

        private string GetTimeString(DateTime time)
        {
            char decimalSeparatorChar = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // HH is the 24-hour clock and ff shows truncated hundredths; with a period separator,
            // 13:05:09.127 is shown as 13:05:09.12.
            string format = string.Format("HH:mm:ss{0}ff", decimalSeparatorChar);
            return time.ToString(format);
        }

        private DateTime GetTime(string value)
        {
            // Fields are read at the fixed offsets 0, 3, 6 and 9 without checking the separators;
            // a field that fails to parse counts as 0.
            if (value.Length >= 11)
            {
                int hhh;
                int.TryParse(value.Substring(0, 2), out hhh);
                int mm;
                int.TryParse(value.Substring(3, 2), out mm);
                int ss;
                int.TryParse(value.Substring(6, 2), out ss);
                int ff;
                int.TryParse(value.Substring(9, 2), out ff);
                // Any out-of-range field makes the whole result fall back to tick zero, which
                // displays as 00:00:00.00.
                if ((hhh >= 0 && hhh < 24) && (mm >= 0 && mm < 60) && 
                    (ss >= 0 && ss < 60) && (ff >= 0 && ff < 100))
                {

                    DateTime dt = new DateTime(0);
                    dt = dt.AddHours(hhh);
                    dt = dt.AddMinutes(mm);
                    // Hundredths are added as a fraction of a second: ss 9 and ff 25 add 9.25
                    // seconds.
                    dt = dt.AddSeconds(ss + (ff * 0.01));

                    return dt;
                }
            }

            return new DateTime(0);
        }

        private int Selection
        {
            get
            {
                // Fields begin every three characters (two digits plus a separator), giving
                // offsets 0, 3, 6 and 9.
                return _index * 3;
            }
        }

        private void CheckIndex()
        {
            if (_index > MAX_INDEX)
            {
                _index = 0;
            }

            if(_index < 0)
            {
                _index = MAX_INDEX;
            }
        }

        /// <summary>
        /// Copies the text character by character, taking positions arrow and arrow+1 from s, so s
        /// must be exactly two characters. Text is set without ChangingText, so UpDownBase treats
        /// the change as a user edit, and Value parses it on the next read.
        /// </summary>
        private void ReplaceSelection(string s)
        {
            int arrow = this.Selection;
            string str2 = string.Empty;
            for (int i = 0; i < this.Text.Length; i++)
            {
                if ((i == arrow) || (i == (arrow + 1)))
                {
                    str2 = str2 + s[i - arrow];
                }
                else
                {
                    str2 = str2 + this.Text[i];
                }
            }
            this.SuspendLayout();
            this.Text = str2;
            this.Select(arrow, 2);
            this.ResumeLayout();
        }

        /// <summary>
        /// Calculates the new text display by incrementing the selected time field
        /// by one, wrapping around at its maximum.
        /// </summary>
        private void AddValue()
        {
            int arrow = this.Selection;
            if ((arrow + 2) <= this.Text.Length)
            {
                string str = this.Text.Substring(arrow, 2);
                int value;
                int.TryParse(str, out value);
                value++;

                int[] maxValues = new int[]{24, 60, 60, 100};
                // Going past the limit wraps to "00" with no carry into the next field; minutes 59
                // becomes 00 and the hours stay put.
                if (value >= maxValues[_index])
                {
                    str = "00";
                }
                else
                {
                    str = value.ToString().PadLeft(2, '0');
                }
                this.ReplaceSelection(str);
            }
        }

        /// <summary>
        /// Calculates the new text display by decrementing the selected time field
        /// by one, wrapping around below zero.
        /// </summary>
        private void SubtractValue()
        {
            int arrow = this.Selection;
            if ((arrow + 2) <= this.Text.Length)
            {
                string str = this.Text.Substring(arrow, 2);
                int value;
                int.TryParse(str, out value);
                value--;

                int[] maxValues = new int[] { 24, 60, 60, 100 };
                // Going below zero wraps to one under the limit: hours 00 becomes 23. Every limit
                // minus one is two digits, as ReplaceSelection needs.
                if (value < 0)
                {
                    str = (maxValues[_index] - 1).ToString();
                }
                else
                {
                    str = value.ToString().PadLeft(2, '0');
                }
                this.ReplaceSelection(str);
            }
        }
    }
}
