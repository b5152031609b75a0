/*
 * Lists stored upload tasks in a table so the user can re-send some of them or delete them. On
 * load, the form builds a five-column table, removes expired tasks from the database and adds one
 * row per remaining task, with the task id kept in the row's Tag. Checking a row, or removing one,
 * re-evaluates whether any row is checked, and that result decides whether the upload button is
 * active. Clicking upload looks up each checked task again, queues and starts a mail task for each
 * one that is still valid, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;
using XPTable.Sorting;

namespace BrileTor {
    public partial class ReUploadForm : Form {
        /// <summary>
        /// Each value is used as an index into the button image lists, whose images 0, 1 and 2 are
        /// the normal, pressed and disabled images.
        /// </summary>
        public enum ButtonState {
            Normal = 0,
            Pressed = 1,
            Disabled = 2
        }

        private TableModel _tableModel;
        private ColumnModel _columnModel;

        public ReUploadForm() {
            InitializeComponent();
            buttonCancel.MouseEnter += Button_MouseEnter;
            buttonCancel.MouseLeave += Button_MouseLeave;
            // Only Cancel gets hover handlers here; upload gets its handlers in
            // TableView_ItemChecked once a row is checked.
            buttonUpload.RemoveAllButtonEvents();
        }

        private void ReUploadForm_Load(object sender, EventArgs e) {
            // Sets the current thread's culture to the Office locale, so formatting on this thread
            // follows Office rather than the system.
            Thread.CurrentThread.CurrentCulture = SAUtils.GetOfficeLocale();

            _tableModel = new TableModel();
            _columnModel = new ColumnModel();

            tableView.TableModel = _tableModel;
            tableView.ColumnModel = _columnModel;
            tableView.NoItemsText = Properties.Resources.ReUploadForm_NoItemsToShow;

            _columnModel.Columns.Add(new CheckBoxColumn() {
                Width = 18,
                Alignment = ColumnAlignment.Center,
                Sortable = false
            });

            _columnModel.Columns.Add(new TextColumn() {
                Text = Properties.Resources.ReUploadForm_Column_Header_Time,
                Width = 165,
                Editable = false
            });

            _columnModel.Columns.Add(new TextColumn() {
                Text = Properties.Resources.ReUploadForm_Column_Header_Files,
                Width = 280,
                Editable = false
            });

            _columnModel.Columns.Add(new TextColumn() {
                Text = Properties.Resources.ReUploadForm_Column_Header_Size,
                Width = 100,
                // Key인 캡션을 숫자로 변환하여 정렬.
                Comparer = typeof(NumberComparer)
            });

            _columnModel.Columns.Add(new ImageColumn() {
                Text = "",
                Width = 24,
                Sortable = false,
                Editable = false
            });

            // Moves width from the time column to the files column. The total is unchanged: for
            // "ja", 165/280 becomes 140/305, and for other non-Korean locales it becomes 130/315.
            switch (SAUtils.GetOfficeLocale().TwoLetterISOLanguageName) {
                case "ko":
                    break;
                case "ja":
                    _columnModel.Columns[1].Width -= 25;
                    _columnModel.Columns[2].Width += 25;
                    break;
                default:
                    _columnModel.Columns[1].Width -= 35;
                    _columnModel.Columns[2].Width += 35;
                    break;
            }

            buttonUpload.ImageIndex = (int) ButtonState.Disabled;
            buttonUpload.RemoveAllButtonEvents();

            _tableModel.RowHeight = 24;
            _columnModel.HeaderHeight = 24;

            try {
                using (var db = new SADbContext()) {
                    foreach (SADbTask task in db.TaskSet) {
                        // Expired tasks are removed and get no row. The removal is only stored by
                        // SaveChanges after the loop, so an exception in between drops these
                        // removals.
                        if (task.Expiration < DateTime.UtcNow) {
                            db.TaskSet.Remove(task);
                            continue;
                        }

                        // For example, a task with 3 files shows the first name cut by
                        // GetWordByByte(32), plus the count 2; a task with one file shows its full
                        // name.
                        string filesName = (task.Files.Count > 1)
                            ? string.Format(Properties.Resources.ReUploadForm_Files_More, task.Files.First().Name.GetWordByByte(32), task.Files.Count-1)
                            : task.Files.First().Name;

                        var row = new Row(new[] {
                            new Cell(""),
                            new Cell(task.Created.ToString(SAUtils.GetOfficeLocale())),
                            new Cell(filesName),
                            new Cell {
                                Text = task.TotalAttachSizeToString(),
                                Data = task.TotalAttachSize()
                            },
                            new Cell() {
                                Image = Properties.Resources.ic_delete_forever_grey_48,
                            }
                        }) {
                            // OnDeleteButtonClicked unboxes this with a (long) cast, so Tag must
                            // hold a boxed long.
                            Tag = task.Id
                        };

                        // The checkbox is disabled, so CellClick will not toggle it. The upload
                        // click also checks IsAttachValid again before sending.
                        if (!task.IsAttachValid()) {
                            row.Cells[0].Enabled = false;
                            row.Cells[2].Text = Properties.Resources.ReUploadForm_FilesAreDeletedOrChanged;
                            row.Cells[2].ForeColor = Color.Red;
                        }

                        // Only CheckedChanged is forwarded. Both ticking the box and clicking
                        // other cells in the row reach TableView_ItemChecked through this handler.
                        row.Cells[0].PropertyChanged += (o, args) => {
                            if (args.EventType == CellEventType.CheckedChanged) {
                                TableView_ItemChecked(o, args);
                            }
                        };
                        _tableModel.Rows.Add(row);
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex) {
                SAUtils.DebugError(ex);
            }

            tableView.CellMouseEnter += (o, args) => {
                if (args.Column == 4)
                    args.Cell.Image = Properties.Resources.ic_delete_forever_black_48;
            };

            tableView.CellMouseLeave += (o, args) => {
                if (args.Column == 4)
                    args.Cell.Image = Properties.Resources.ic_delete_forever_grey_48;
            };

            // Column 0 is skipped so the checkbox cell handles its own clicks; otherwise a click
            // there would be toggled twice.
            tableView.CellClick += (o, args) => {
                if (args.Column == 0)
                    return;
                // 삭제버튼
                if (args.Column == 4) {
                    OnDeleteButtonClicked(o, args);
                } else if (args.Cell.Row.Cells[0].Enabled) {
                    // 조작된 파일이 아니면 체크.
                    args.Cell.Row.Cells[0].Checked = !args.Cell.Row.Cells[0].Checked;
                }
            };

            // After a delete, the title count is refreshed and the button is disabled if the
            // removed row was the only checked one.
            tableView.RowRemoved += (o, args) => {
                labelReUploadTitle.Text = string.Format(Properties.Resources.ReUploadForm_Title, tableView.RowCount);
                // 모든 아이템이 체크 해제됐을 때.
                if (!_tableModel.Rows.Cast<Row>().Any(row => row.Cells[0].Checked)) {
                    buttonUpload.ImageIndex = (int) ButtonState.Disabled;
                    buttonUpload.RemoveAllButtonEvents();
                }
            };

            labelReUploadTitle.Text = string.Format(Properties.Resources.ReUploadForm_Title, tableView.RowCount);
        }

        private void OnDeleteButtonClicked(object sender, CellMouseEventArgs e) {
            // The row stays in the table when the database removal reports failure, so the table
            // keeps matching the stored tasks.
            if (SADbUtils.RemoveTaskById((long)e.Cell.Row.Tag)) {
                _tableModel.Rows.Remove(e.Cell.Row);
            }
        }

        private void Button_MouseEnter(object sender, EventArgs e) {
            var button = sender as Button;
            if (button != null) {
                button.ImageIndex = (int) ButtonState.Pressed;
            }
        }
        private void Button_MouseLeave(object sender, EventArgs e) {
            var button = sender as Button;
            if (button != null) {
                button.ImageIndex = (int) ButtonState.Normal;
            }
        }

        private void TableView_ItemChecked(object sender, CellEventArgs e) {
            // RemoveAllButtonEvents is called before the three handlers are attached, so each
            // check change starts from the same handler state instead of adding to earlier ones.
            if (_tableModel.Rows.Cast<Row>().Any(row => row.Cells[0].Checked)) {
                buttonUpload.ImageIndex = (int) ButtonState.Normal;
                buttonUpload.RemoveAllButtonEvents();
                buttonUpload.MouseEnter += Button_MouseEnter;
                buttonUpload.MouseLeave += Button_MouseLeave;
                buttonUpload.Click += buttonUpload_Click;
            } else {
                buttonUpload.ImageIndex = (int) ButtonState.Disabled;
                buttonUpload.RemoveAllButtonEvents();
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e) {
            try {
                using (var db = new SADbContext()) {
                    // Every row is visited, but only checked rows are sent. Each task is loaded
                    // again by its id, so a task deleted or changed since the form loaded is
                    // skipped by the null and IsAttachValid tests.
                    foreach (Row row in _tableModel.Rows) {
                        // 체크된 로우.
                        if (row.Cells[0].Checked) {
                            SADbTask task = db.TaskSet.Find(row.Tag);
                            if(task != null && task.IsAttachValid()) {
                                var mailTask = new SAMailTask(task.Id, task.Files.Select(file => file.ToSAFileInfo()).ToArray(), ThisAddIn.TalsaNia);
                                mailTask.CreateSendTaskByKey(task.Key);
                                mailTask.SetListener(ref ThisAddIn.TalsaNiaMailUploadListener);
                                // The task is queued with the Tracker before Start is called, and
                                // the shared upload listener is attached before either.
                                Tracker.Instance.AddSendMailQueue(mailTask);
                                mailTask.Start();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                SAUtils.DebugError(ex);
            }
            finally {
                // The form closes whether or not sending succeeded; errors are only passed to
                // DebugError.
                this.Close();
            }
        }
    }
}
