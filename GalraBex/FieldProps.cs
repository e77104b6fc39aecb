/*
 * Edits the processing settings of one SbcField, the field that the owning TemplateControl returns
 * from GetSbcField. SetValues copies a field into the controls with the enableEvents guard
 * switched off, then calls EnableControls and EnableRep to decide which controls can be used.
 * After that, each control's handler writes its change straight into the owner's current field and
 * calls SetDirty on the owner. The replacement grid is the editable copy of the field's Replace
 * dictionary, and ChangeRep rebuilds that dictionary from the grid after every edit, move or
 * delete. SetParent has to be called before any edit can reach a field, and EnableControls
 * disables and clears most controls while the owner has no current field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Log;

namespace GalraBex
{
    /// <summary>
    /// Параметры обработки значения поля
    /// </summary>
    public partial class FieldProps : UserControl
    {
        /// <summary>
        /// Owner that is asked for the current field on every change. Handlers call GetSbcField
        /// again each time instead of keeping a reference, so each edit goes to whatever field the
        /// owner returns at that moment.
        /// </summary>
        TemplateControl parent = null;              // Родитель запросивший

        Point labelLoc = Point.Empty;           // Координаты заголовка
        Point comboLoc = Point.Empty;           // Координаты выбора

        string[] areas = null;      // Массив областей из запросивщего

        ///<summary>Установка списка зон</summary>
        public void SetAreas(string[] areas)
        { this.areas = areas; }

        /// <summary>
        /// Cleared by SetValues so that handlers which check it do not write half-loaded control
        /// values back into the field. The lookup handlers (checkBoxLk, textBoxLk, textBoxText,
        /// textBoxReplace) do not check it.
        /// </summary>
        bool enableEvents = true;           // Разрешение обработки событий

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public FieldProps()
        {
            // InitializeComponent creates the controls and wires every handler in this class, so
            // it must run before any control is touched.
            InitializeComponent();

            // UpdateReverse casts Tag to bool, and a null Tag would throw on that cast, so Tag
            // gets a bool before the first call.
            buttonReverse.Tag = false;
            UpdateReverse();
        }
        /// <summary>
        /// Установка родительского окна
        /// </summary>
        /// <param name="parent">Родительское окно</param>
        public void SetParent(TemplateControl parent)
        {
            this.parent = parent;
        }

        ///<summary>Сброс выделенных данных</summary>
        public void ClearFields()
        {
            // enableEvents stays true here, so the guarded handlers run. If the owner returns a
            // field, these default values are written into it.
            checkBoxMatch.Checked = false;
            numericUpDownMatch.Value = 1;
            checkBoxRex.Checked = false;
            textBoxRex.Clear();
            checkBoxSubstr.Checked = false;
            numericUpDownFrom.Value = 1;
            numericUpDownTo.Value = 1;
            buttonReverse.Tag = false;
            UpdateReverse();
            checkBoxSpace.Checked = false;
            checkBoxZero.Checked = false;
            checkBoxAdditional.Checked = false;
            textBoxRemove.Clear();
            checkBoxRemove.Checked = false;
            textBoxTrimStart.Clear();
            // Index 0 is valid because InitializeComponent fills each of these combo boxes with
            // two items.
            comboBoxLeft.SelectedIndex = 0;
            textBoxTrimEnd.Clear();
            comboBoxRight.SelectedIndex = 0;
            dataGridViewRep.Rows.Clear();
        }
        ///<summary>Установка параметров</summary>
        public void SetValues(SbcField a)
        {
            // Turned off first so that setting each control below does not write partial values
            // back through the guarded handlers.
            enableEvents = false;

            textBoxRemove.Text = a.Remove;

            // The textBoxLk handler has no enableEvents guard. This assignment therefore also
            // stores the path as LookupFile in the owner's current field and marks the owner
            // dirty.
            textBoxLk.Text = a.LookupFile;     
            if (a.LookupFile.Length > 0)
            {
                // LookupType is derived from the file extension. For example, "data.XLSX" gives
                // ".xlsx", which starts with ".xls", so the type is 1, while "list.txt" gives type
                // 0. An empty path keeps the stored type.
                if (System.IO.Path.GetExtension(a.LookupFile).ToLower().StartsWith(".xls"))
                {
                    a.LookupType = 1;
                }
                else
                {
                    a.LookupType = 0;
                }
            }
            // The comboBoxExternal handler clears the path only while enableEvents is true, so the
            // path set above is kept during loading.
            comboBoxExternal.SelectedIndex = a.LookupType;
            textBoxText.Text = a.LookupText;
            textBoxReplace.Text = a.LookupReplace;
            // The box is checked only when the lookup is defined and a path exists. Its handler
            // runs even now and sets the enabled state of the lookup controls.
            checkBoxLk.Checked = a.LookupDefined && a.LookupFile.Length > 0;

            // The match controls are loaded only when a regex exists. With an empty regex they
            // keep whatever state they already had.
            if (a.Regex.Length > 0)
            {
                textBoxRex.Text = a.Regex;
                checkBoxRex.Checked = true;
                checkBoxMatch.Checked = a.Match > 0;
                // The spinner accepts 1 to 99. A Match of 0 means no match number, so it is shown
                // as an unchecked box with the spinner at 1. A stored 3 shows as checked with 3.
                numericUpDownMatch.Value = (a.Match == 0) ? 1:a.Match;
            }
            else
            {
                textBoxRex.Text = "";
                checkBoxRex.Checked = false;                
            }

            textBoxTrimStart.Text = a.TrimStart;
            textBoxTrimEnd.Text = a.TrimEnd;
            // Index 1 stands for a true flag and index 0 for false, which is the same mapping the
            // combo handlers read back.
            comboBoxLeft.SelectedIndex = a.BlockStart ? 1 : 0;
            comboBoxRight.SelectedIndex = a.BlockEnd ? 1 : 0;
            checkBoxAdditional.Checked = a.IgnoreCase;
            checkBoxRemove.Checked = a.IgnoreRemove;
            checkBoxZero.Checked = a.RemoveZero;
            checkBoxSpace.Checked = a.RemoveSpaces;

            checkBoxSubstr.Checked = a.Substring;
            numericUpDownFrom.Value = a.SubstringFrom;
            numericUpDownTo.Value = a.SubstringTo;
            // Tag holds the reverse flag as a bool, and UpdateReverse picks the button image from
            // it.
            buttonReverse.Tag = a.SubstringReverse;
            UpdateReverse();

            dataGridViewRep.Rows.Clear();
            // One row is added per dictionary key, in the dictionary's enumeration order, with the
            // key in column 0 and its value in column 1.
            foreach(string s in a.Replace.Keys)
            {
              dataGridViewRep.Rows.Add(new object[]{s,  a.Replace[s]});
            }

            // This runs after all values are loaded because EnableControls reads the checkbox
            // states and may clear controls when the owner has no current field.
            EnableControls();
            EnableRep();

            enableEvents = true;
        }
        ///<summary>Включение элементов управления</summary>
        public void EnableControls()
        {
            // Which controls are enabled depends on two things: whether the owner currently
            // returns a field, and the checked state of checkBoxSubstr and checkBoxRex.
            SbcField sf = null;
            if(parent != null)
                sf = parent.GetSbcField();


            // The substring range controls and the reverse button are usable only when there is a
            // field and substring extraction is checked.
            labelFr.Enabled = (sf != null) && checkBoxSubstr.Checked;
            numericUpDownFrom.Enabled = (sf != null) && checkBoxSubstr.Checked;
            labelTo.Enabled = (sf != null) && checkBoxSubstr.Checked;
            numericUpDownTo.Enabled = (sf != null) && checkBoxSubstr.Checked;
            buttonReverse.Enabled = (sf != null) && checkBoxSubstr.Checked;

            labelTexts.Enabled = (sf != null);
            dataGridViewRep.Enabled = (sf != null);
            buttonAddText.Enabled = (sf != null);
            buttonDeleteText.Enabled = (sf != null);
            buttonMoveTextUp.Enabled = (sf != null);
            buttonMoveTextDown.Enabled = (sf != null);

            // Without a field, the regex, trim and block controls are cleared as well as disabled.
            // The handlers raised by these clears find no field, so nothing is written anywhere.
            if (sf == null)
            {
                checkBoxSubstr.Enabled = false;
                checkBoxSpace.Enabled = false;
                checkBoxRex.Enabled = false; checkBoxRex.Checked = false;
                textBoxRex.Enabled = false; textBoxRex.Text = "";
                checkBoxAdditional.Enabled = false;
                labelRemove.Enabled = false; textBoxRemove.Enabled = false;
                labelStart.Enabled = false; textBoxTrimStart.Enabled = false; textBoxTrimStart.Text = "";
                labelEnd.Enabled = false; textBoxTrimEnd.Enabled = false; textBoxTrimEnd.Text = "";
                buttonAddText.Enabled = false;
                dataGridViewRep.Rows.Clear();
                // An index of -1 leaves no item selected, and the combo handlers read that as a
                // false block flag.
                comboBoxLeft.Enabled = false; comboBoxLeft.SelectedIndex = -1;
                comboBoxRight.Enabled = false; comboBoxRight.SelectedIndex = -1;
                checkBoxAdditional.Enabled = false; checkBoxAdditional.Checked = false;
                checkBoxRemove.Enabled = false; checkBoxRemove.Checked = false;
                checkBoxZero.Enabled = false;
            }
            else
            {
                bool b = true;
                checkBoxAdditional.Enabled = b;

                if(!b)
                {
                    checkBoxRex.Checked = false;
                    checkBoxSubstr.Checked = false;
                    checkBoxRemove.Checked = false;
                    checkBoxAdditional.Checked = false;
                    checkBoxMatch.Checked = false;
                    textBoxTrimStart.Clear();
                    textBoxTrimEnd.Clear();
                    textBoxRemove.Clear();
                }

                checkBoxRex.Enabled = b;
                checkBoxSubstr.Enabled = b;
                checkBoxRemove.Enabled = b;
                checkBoxAdditional.Enabled = b;
                checkBoxMatch.Enabled = b;
                textBoxTrimStart.Enabled = b;
                textBoxTrimEnd.Enabled = b;
                textBoxRemove.Enabled = b;

                // The match checkbox and the regex text box follow checkBoxRex. The spinner
                // additionally needs checkBoxMatch to be checked.
                if (checkBoxRex.Checked)
                {
                    checkBoxMatch.Enabled = true;
                    numericUpDownMatch.Enabled = checkBoxMatch.Checked;
                    textBoxRex.Enabled = true;
                }
                else
                {
                    checkBoxMatch.Enabled = false;
                    numericUpDownMatch.Enabled = false;
                    textBoxRex.Enabled = false;
                }

                // Space removal and adding replacements are always available when a field exists.
                checkBoxSpace.Enabled = true;
                buttonAddText.Enabled = true;

                labelRemove.Enabled = b;
                labelStart.Enabled = b;
                textBoxTrimStart.Enabled = b;
                labelEnd.Enabled = b;
                textBoxTrimEnd.Enabled = b;
                comboBoxLeft.Enabled = b;
                comboBoxRight.Enabled = b;
                checkBoxZero.Enabled = b;
            }
        }
        // Регулярное выражение задано
        void checkBoxRex_CheckedChanged(object sender, EventArgs e)
        {
            // Each guarded handler returns here while SetValues is loading controls.
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    if (checkBoxRex.Checked)
                    {
                        // Turning the regex on picks up the text already typed and the match
                        // number. For example, a checked match box with the spinner at 3 stores
                        // Match 3, and an unchecked box stores 0.
                        sf.Regex = textBoxRex.Text;
                        sf.Match = checkBoxMatch.Checked ? (int)numericUpDownMatch.Value : 0;
                    }
                    else
                    {
                        sf.Regex = "";
                        // Unchecking the match box and resetting the spinner raise their handlers;
                        // the spinner's sets sf.Match to 1, so it is put back to 0 after both.
                        checkBoxMatch.Checked = false;
                        numericUpDownMatch.Value = 1;
                        sf.Match = 0;
                    }
                    // Refreshes the match controls and the regex box, whose enabled state depends
                    // on this checkbox.
                    EnableControls();
                    parent.SetDirty();
                }
            }
        }
        // Регулярное выражение изменено
        void textBoxRex_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The text is stored on every change without checking checkBoxRex.
                    // EnableControls keeps the box disabled while the regex is switched off.
                    sf.Regex = textBoxRex.Text;
                    parent.SetDirty();
                }
            }
        }
        // выделить фрагмент
        void checkBoxSubstr_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // After the flag is stored, EnableControls enables or disables the From, To
                    // and reverse controls to match.
                    sf.Substring = checkBoxSubstr.Checked;
                    EnableControls();
                    parent.SetDirty();
                }
            }
        }
        // Начало фрагмента изменено
        void numericUpDownFrom_ValueChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The spinner's decimal value is cast to int, and its minimum of 1 keeps the
                    // start position at least 1.
                    sf.SubstringFrom = (int)numericUpDownFrom.Value;
                    parent.SetDirty();
                }
            }
        }
        // Конец фрагмента изменён
        void numericUpDownTo_ValueChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The end value is stored as entered. No check against SubstringFrom is made
                    // here.
                    sf.SubstringTo = (int)numericUpDownTo.Value;
                    parent.SetDirty();
                }
            }
        }
        // Начальные символы удалены
        void textBoxTrimStart_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.TrimStart = textBoxTrimStart.Text;
                    parent.SetDirty();
                }
            }
        }
        // Блоки с
        void comboBoxLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // Only index 1 sets BlockStart to true. Both index 0 and -1 store false.
                    sf.BlockStart = comboBoxLeft.SelectedIndex == 1;
                    parent.SetDirty();
                }
            }
        }
        // Конечные символы удалены
        void textBoxTrimEnd_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.TrimEnd = textBoxTrimEnd.Text;
                    parent.SetDirty();
                }
            }}
        // Блоки до
        void comboBoxRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The same mapping as the left combo: only index 1 sets BlockEnd.
                    sf.BlockEnd = comboBoxRight.SelectedIndex == 1;
                    parent.SetDirty();
                }
            }
        }
        /// <summary>
        /// Wired to checkBoxAdditional, and stores that checkbox's state as IgnoreCase.
        /// </summary>
        void checkBoxIgnore_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.IgnoreCase = checkBoxAdditional.Checked;
                    parent.SetDirty();
                }
            }
        }
        // Убрать пробелы
        void checkBoxSpace_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.RemoveSpaces = checkBoxSpace.Checked;
                    parent.SetDirty();
                }
            }
        }
        // Убрать нули
        void checkBoxZero_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.RemoveZero = checkBoxZero.Checked;
                    parent.SetDirty();
                }
            }
        }
        // Начато редактирование ячейки
        void dataGridViewRep_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Re-evaluates the table buttons as a cell edit starts.
            EnableRep();
        }
        // Включение кнопок таблицы замен
        void EnableRep()
        {
            // Each button also needs a selected row and no cell in edit mode. For example, with 3
            // rows and row 2 selected, Up is enabled because 2 > 0, and Down is disabled because 2
            // < 2 is false.
            buttonDeleteText.Enabled = (dataGridViewRep.SelectedRows.Count > 0) && !dataGridViewRep.IsCurrentCellInEditMode;                
            buttonMoveTextUp.Enabled = (dataGridViewRep.SelectedRows.Count > 0) && (dataGridViewRep.SelectedRows[0].Index > 0) && !dataGridViewRep.IsCurrentCellInEditMode;
            buttonMoveTextDown.Enabled = (dataGridViewRep.SelectedRows.Count > 0) && (dataGridViewRep.SelectedRows[0].Index < dataGridViewRep.Rows.Count - 1) && !dataGridViewRep.IsCurrentCellInEditMode;
        }
        /// <summary>
        /// Set while ChangeRep runs. Its EndEdit and row removals can raise grid events that lead
        /// back into ChangeRep.
        /// </summary>
        bool rep = false;           // Сейчас меняем

        // Изменили содержимое таблицы
        void ChangeRep()
        {
            // Returns at once on re-entry, so the dictionary is not rebuilt while a rebuild is
            // still running.
            if (rep) return;
            rep = true;
            List<DataGridViewRow> delete = new List<DataGridViewRow>();
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // Rebuilds the dictionary from scratch in grid order, so moves and deletes in
                    // the grid carry over to the field.
                    sf.Replace.Clear();
                    for (int i = 0; i < dataGridViewRep.Rows.Count; i++)
                    {
                        // A key that appears again is not stored. Its row is queued for removal
                        // instead. For example, rows (a,1), (b,2), (a,3) give {a:1, b:2}, and the
                        // third row is removed. A second empty key is dropped the same way.
                        if (sf.Replace.ContainsKey(dataGridViewRep.Rows[i].Cells[0].Value.ToString()))
                            delete.Add(dataGridViewRep.Rows[i]);
                        else
                            sf.Replace.Add(dataGridViewRep.Rows[i].Cells[0].Value.ToString(), dataGridViewRep.Rows[i].Cells[1].Value.ToString());
                    }
                }
            }
            // Any pending cell edit is committed before rows are removed. Rows are queued during
            // the loop because removing them inside it would shift the indexes being read.
            if (delete.Count > 0) dataGridViewRep.EndEdit();
            foreach (DataGridViewRow r in delete)
                dataGridViewRep.Rows.Remove(r);
            rep = false;
        }
        void dataGridViewRep_SelectionChanged(object sender, EventArgs e)
        {
            EnableRep();
        }

        void dataGridViewRep_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After a key is entered in column 0, the same row's value cell becomes current and
            // goes into edit mode, so the key and then its value are typed in sequence. Any
            // exception from this move is ignored.
            if (e.ColumnIndex == 0)
            {
                try
                {
                    dataGridViewRep.CurrentCell = dataGridViewRep.Rows[e.RowIndex].Cells[1];
                    dataGridViewRep.BeginEdit(false);
                }
                catch
                {
                }
            }
            // The dictionary is rebuilt after every finished edit, and then the buttons are
            // refreshed.
            ChangeRep();
            EnableRep();
            parent.SetDirty();
        }
        // Добавить замену
        void buttonAddText_Click(object sender, EventArgs e)
        {
            // Поискать незаполненную строку
            foreach(DataGridViewRow row in dataGridViewRep.Rows)
            {
                // The first row with an empty key is reused instead of adding another one. This
                // path returns without calling EnableRep or SetDirty.
                if (row.Cells[0].Value.ToString().Length == 0)
                {
                    row.Selected = true;
                    dataGridViewRep.CurrentCell = row.Cells[0];
                    dataGridViewRep.BeginEdit(false);
                    return;
                }
            }

            // The new row starts with two empty strings, which keeps the later Value.ToString
            // calls on its cells working.
            int rowIndex = dataGridViewRep.Rows.Add(new object[] { "", "" });
            dataGridViewRep.CurrentCell = dataGridViewRep.Rows[rowIndex].Cells[0];
            dataGridViewRep.BeginEdit(false);
            EnableRep();
            parent.SetDirty();
        }
        // Двинуть запись вверх
        void buttonMoveTextUp_Click(object sender, EventArgs e)
        {
            if (dataGridViewRep.SelectedRows.Count > 0)
            {
                int index = dataGridViewRep.SelectedRows[0].Index;
                if (index > 0)
                {
                    // Moving swaps the two rows' cell values rather than the rows themselves, and
                    // then selects the row the entry moved to.
                    string v1 = dataGridViewRep.Rows[index].Cells[0].Value.ToString();
                    string v2 = dataGridViewRep.Rows[index].Cells[1].Value.ToString();
                    dataGridViewRep.Rows[index].Cells[0].Value = dataGridViewRep.Rows[index - 1].Cells[0].Value;
                    dataGridViewRep.Rows[index].Cells[1].Value = dataGridViewRep.Rows[index - 1].Cells[1].Value;
                    dataGridViewRep.Rows[index - 1].Cells[0].Value = v1;
                    dataGridViewRep.Rows[index - 1].Cells[1].Value = v2;
                    dataGridViewRep.CurrentCell = dataGridViewRep.Rows[index - 1].Cells[0];
                    dataGridViewRep.Rows[index-1].Selected = true;
                    // Rebuilds the dictionary so its order matches the new row order.
                    ChangeRep();
                }
            }
            EnableRep();
            parent.SetDirty();
        }
        // Двинуть запись вниз
        void buttonMoveTextDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewRep.SelectedRows.Count > 0)
            {
                int index = dataGridViewRep.SelectedRows[0].Index;
                if (index < dataGridViewRep.Rows.Count-1)
                {
                    // The mirror image of moving up: values are swapped with the next row, which
                    // requires the selected index to be below the last index.
                    string v1 = dataGridViewRep.Rows[index].Cells[0].Value.ToString();
                    string v2 = dataGridViewRep.Rows[index].Cells[1].Value.ToString();
                    dataGridViewRep.Rows[index].Cells[0].Value = dataGridViewRep.Rows[index+1].Cells[0].Value;
                    dataGridViewRep.Rows[index].Cells[1].Value = dataGridViewRep.Rows[index+1].Cells[1].Value;
                    dataGridViewRep.Rows[index+1].Cells[0].Value = v1;
                    dataGridViewRep.Rows[index+1].Cells[1].Value = v2;
                    dataGridViewRep.CurrentCell = dataGridViewRep.Rows[index + 1].Cells[0];
                    dataGridViewRep.Rows[index+1].Selected = true;
                    ChangeRep();
                }
            }
            EnableRep();
            parent.SetDirty();
        }
        // Стирание замены
        void buttonDeleteText_Click(object sender, EventArgs e)
        {
            if (dataGridViewRep.SelectedRows.Count > 0)
            {
                // The selected row is removed first, and the dictionary is then rebuilt from the
                // remaining rows.
                dataGridViewRep.Rows.Remove(dataGridViewRep.SelectedRows[0]);
                ChangeRep();
            }
            EnableRep();
            parent.SetDirty();
        }
        // Задать номер совпадения регулярного выражения
        void checkBoxMatch_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // A checked box stores the spinner value. An unchecked box stores 0, which
                    // means no match number.
                    sf.Match =  checkBoxMatch.Checked ? (int)numericUpDownMatch.Value : 0;
                    parent.SetDirty();
                }
            }
            // This runs even when there is no owner, so the spinner's enabled state always follows
            // this checkbox.
            EnableControls();
        }
        // Номер совпадения регулярного выражения изменён
        void numericUpDownMatch_ValueChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The spinner is enabled only while the match box is checked, so this value
                    // counts as the match number.
                    sf.Match = (int)numericUpDownMatch.Value;
                    parent.SetDirty();
                }
            }
        }
        // Признак игнорирования удаляемых символов изменён
        void checkBoxRemove_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.IgnoreRemove = checkBoxRemove.Checked;
                    parent.SetDirty();
                }
            }
        }
        // Удаляемые символы изменены
        void textBoxRemove_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.Remove = textBoxRemove.Text;
                    parent.SetDirty();
                }
            }
        }

        // Обновление образа кнопки обращения
        void UpdateReverse()
        {
            // The image follows the bool in Tag: the reverse resource when the flag is true, the
            // direct resource when it is false.
            buttonReverse.Image = ((bool)buttonReverse.Tag) ? Properties.Resources.reverse : Properties.Resources.direct;
        }
        // Обращение
        void buttonReverse_Click(object sender, EventArgs e)
        {
            // Tag is flipped before the guard, so the flag toggles even while events are disabled.
            // The image and the field are updated only when events are enabled.
            buttonReverse.Tag = !(bool)buttonReverse.Tag;
            if (!enableEvents) return;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.SubstringReverse = (bool)buttonReverse.Tag;
                    parent.SetDirty();
                }
            }
            UpdateReverse();
        }
        // Выбор файла справочника
        void buttonLk_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The dialog filter follows the lookup type: index 0 uses the text-file filter,
                // and any other index uses the spreadsheet filter.
                dlg.Filter = (comboBoxExternal.SelectedIndex == 0)? Properties.Resources.textFiles: Properties.Resources.xlsFiles;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises textBoxLk_TextChanged, which stores the chosen path
                    // as LookupFile.
                    textBoxLk.Text = dlg.FileName;
                    parent.SetDirty();
                }
            }        
        }
        // Файл справочника выбран
        void checkBoxLk_CheckedChanged(object sender, EventArgs e)
        {
            // The type combo, the path box and the browse button are usable only while the lookup
            // is checked.
            comboBoxExternal.Enabled = checkBoxLk.Checked;
            textBoxLk.Enabled = checkBoxLk.Checked; 
            buttonLk.Enabled = checkBoxLk.Checked;
            // The text and replace fields need both a checked lookup and type 1. For example, a
            // checked lookup with type 0 leaves them disabled.
            textBoxReplace.Enabled = labelReplace.Enabled = textBoxText.Enabled = labelText.Enabled = checkBoxLk.Checked && comboBoxExternal.SelectedIndex == 1;
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    sf.LookupDefined = checkBoxLk.Checked;
                    parent.SetDirty();
                }
            }
            parent.SetDirty();
        }
        // файл справочника указан
        void textBoxLk_TextChanged(object sender, EventArgs e)
        {
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // Runs on every change to the path, including changes made by SetValues and
                    // buttonLk_Click.
                    sf.LookupFile = textBoxLk.Text;
                    parent.SetDirty();
                }
            }
            parent.SetDirty();
        }
        // Тип справочника изменен
        void comboBoxExternal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same rule as checkBoxLk for the text and replace fields, re-evaluated for
            // the new type.
            textBoxReplace.Enabled = labelReplace.Enabled = textBoxText.Enabled = labelText.Enabled = checkBoxLk.Checked && comboBoxExternal.SelectedIndex == 1;
            // A type chosen by the user clears the path so that a file of the old type is not
            // kept. While SetValues is loading, the path is left as is.
            if (enableEvents)
                textBoxLk.Text = "";
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // The new index is stored as LookupType, with 0 and 1 being the values
                    // SetValues derives from the file extension.
                    sf.LookupType = comboBoxExternal.SelectedIndex;
                    parent.SetDirty();
                }
            }
            parent.SetDirty();
        }
        void textBoxText_TextChanged(object sender, EventArgs e)
        {
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // No enableEvents guard here, so this value is also written while SetValues is
                    // loading.
                    sf.LookupText = textBoxText.Text;
                    parent.SetDirty();
                }
            }
        }
        void textBoxReplace_TextChanged(object sender, EventArgs e)
        {
            if (parent != null)
            {
                SbcField sf = parent.GetSbcField();
                if (sf != null)
                {
                    // Like LookupText, this is stored on every change, including during SetValues.
                    sf.LookupReplace = textBoxReplace.Text;
                    parent.SetDirty();
                }
            }
        }
    }
}
