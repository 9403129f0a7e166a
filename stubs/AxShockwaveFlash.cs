// Stand-in for the Flash player ActiveX control (AxShockwaveFlashObjects). The player is not
// rebuilt: a "movie" here is a text file, one menu entry a line as "command|args"; each entry is
// shown as a button, and a click raises FSCommand with that command and args.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_FSCommandEvent
    {
        public string command;
        public string args;
        public _IShockwaveFlashEvents_FSCommandEvent(string command, string args)
        {
            this.command = command;
            this.args = args;
        }
    }

    public delegate void _IShockwaveFlashEvents_FSCommandEventHandler(object sender, _IShockwaveFlashEvents_FSCommandEvent e);

    public class AxShockwaveFlash : FlowLayoutPanel
    {
        string movie;

        public event _IShockwaveFlashEvents_FSCommandEventHandler FSCommand;

        public string Movie
        {
            get { return movie; }
            set
            {
                movie = value;
                Controls.Clear();
                foreach (string line in File.ReadAllLines(value))
                {
                    string[] entry = line.Split('|');
                    if (entry.Length != 2) continue;
                    var button = new Button { Text = entry[1], AutoSize = true, BackColor = Color.Black, ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
                    button.Click += (s, e) => FSCommand?.Invoke(this, new _IShockwaveFlashEvents_FSCommandEvent(entry[0], entry[1]));
                    Controls.Add(button);
                }
            }
        }
    }
}
