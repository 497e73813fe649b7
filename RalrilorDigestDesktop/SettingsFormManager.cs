using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Xml;
using Ralrilor.Digest.Properties;
using System.IO;
using System.Xml.Serialization;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Класс, сохраняющий и загружающий размеры окон
    /// </summary>
    [Serializable]
    [XmlRoot("WindowSettings")]
    public class SettingsFormManager
    {
        [XmlArray("WindowItem")]
        List<UserWindowSettings> _formList = new List<UserWindowSettings>();
        bool _showQuickHelpInfo = true;
        /// <summary>
        /// Created lazily by Instance; the getter has no locking, so it must only be used from one
        /// thread, such as the UI thread.
        /// </summary>
        static SettingsFormManager _manager;
        /// <summary>
        /// Resolved once when the type is first used, so later changes to CurrentDataDirectory do
        /// not move the settings file.
        /// </summary>
        static readonly string _fileName = Path.Combine (Common.IOSync.CurrentDataDirectory,
            "lastWindowsSettings.settings");

        private SettingsFormManager()
        { 
        }

        private SettingsFormManager(string filepath)
        {
            // A missing, locked or malformed file leaves the defaults in place: an empty list and
            // ShowQuickHelpInfo set to true.
            try
            {
                // XmlStr2Obj builds a throwaway instance and its lists and flag are copied over,
                // because a constructor cannot replace this.
                SettingsFormManager sm = XmlUtility.XmlStr2Obj<SettingsFormManager>(LoadStrFromFile(filepath));
                _formList = sm._formList;
                _showQuickHelpInfo = sm.ShowQuickHelpInfo;
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Add this form to FormManager
        /// </summary>
        /// <param name="form"></param>
        public void AddForm(Form form)
        {
            //We try to find this window while iterate through our form list
            UserWindowSettings data = _formList.Find (delegate (UserWindowSettings f) 
            { return f.WindowName.Equals(form.Name); });

            //This window doesn't exist
            if (data == null)
            {
                // A new entry copies its size and position from the form itself, so nothing
                // changes on the first show.
                data = new UserWindowSettings(form);
                _formList.Add(data);
            }
            //the window exists
            //We need to align last settings according to current settings
            else
            {
                // An existing entry pushes its stored geometry onto the form and subscribes to its
                // resize events again.
                data.SynchronizeWindow(form);
            }
        }

        public string ToXmlString()
        {
            return XmlUtility.Obj2XmlStr(this);
        }


        public List<UserWindowSettings> FormsList
        {
            get { return _formList; }
            set { _formList = value; }
        }

        [XmlElement("ShowQuickHelpInfo")]
        public bool ShowQuickHelpInfo
        {
            get { return _showQuickHelpInfo; }
            set { _showQuickHelpInfo = value; }
        }


        private SettingsFormManager StringToXml()
        {
            return XmlUtility.XmlStr2Obj<SettingsFormManager>(LoadStrFromFile(_fileName));
        }

        /// <summary>
        /// This method save files to "lastWindowsSettings.settings" xml file
        /// </summary>
        public void Save()
        {
            SaveStrToFile(_fileName, this.ToXmlString());
        }


        /// <summary>
        /// Process of loading string from file path.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string LoadStrFromFile(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open,
                FileAccess.Read, FileShare.Read))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }


        /// <summary>
        /// Process of saving string to file path.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="settings"></param>
        private void SaveStrToFile(string filePath, string settings)
        {
            // FileMode.Create truncates an existing file, so a failed write can leave the settings
            // empty; the next load then falls back to defaults.
            using (FileStream stream = new FileStream(filePath, FileMode.Create,
                FileAccess.Write, FileShare.Write))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(settings);
                }
            }
        }

        /// <summary>
        /// Contain info about window name, width, height, startPosition, windowState, location.
        /// </summary>
        public class UserWindowSettings
        {
            Form _userWindow;
            int _width;
            int _height;
            Point _location;
            string _windowName;
            FormWindowState _windowState;
            FormStartPosition _startPosition;

            /// <summary>
            /// The form these settings belong to. It is not serialized.
            /// </summary>
            [XmlIgnore]
            public Form UserWindow
            {
                get { return _userWindow; }
                set { _userWindow = value; }
            }

            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }

            public int Height
            {
                get { return _height; }
                set { _height = value; }
            }

            public Point Location
            {
                get { return _location; }
                set { _location = value; }
            }

            public string WindowName
            {
                get { return _windowName; }
                set { _windowName = value; }
            }

            public FormWindowState WindowState
            {
                get { return _windowState; }
                set { _windowState = value; }
            }

            public FormStartPosition StartPosition
            {
                get { return _startPosition; }
                set { _startPosition = value; }
            }

            public UserWindowSettings()
            { 
            }

            /// <summary>
            /// Create specific UserWindowSettings while creating
            /// </summary>
            /// <param name="window"></param>
            public UserWindowSettings(Form window)
            {
                _userWindow = window;
                _windowName = window.Name;
                
                //Set window options
                AssignWindowSettings(window);
                
                SynchronizeWindow(window);
            }


            /// <summary>
            /// Synchronize window settings with xml settings
            /// </summary>
            /// <param name="window"></param>
            public void SynchronizeWindow(Form window)
            {
                // Binds the entry to the latest form with this name; the handlers leave the form
                // bound before, so each resize is recorded and saved once, from the form resized.
                if (_userWindow != null)
                {
                    _userWindow.ResizeBegin -= Form_ResizeBegin;
                    _userWindow.ResizeEnd -= Form_ResizeEnd;
                }
                _userWindow = window;

                ApplySettingsToWindow(window);

                _userWindow.ResizeBegin += new EventHandler (Form_ResizeBegin);
                _userWindow.ResizeEnd += new EventHandler(Form_ResizeEnd);             
            }

            /// <summary>
            /// Assign window settings to attributes
            /// </summary>
            /// <param name="window"></param>
            private void AssignWindowSettings(Form window)
            {
                // A minimized state is never stored, so restoring never reopens a window
                // minimized; it keeps the last normal or maximized values.
                if (window.WindowState != FormWindowState.Minimized)
                {
                    _height = window.Height;
                    _width = window.Width;
                    _startPosition = window.StartPosition;
                    _location = window.Location;
                    _windowState = window.WindowState;
                }
            }

            /// <summary>
            /// Apply settings from file to form
            /// </summary>
            /// <param name="window"></param>
            private void ApplySettingsToWindow(Form window)
            {
                // With the default constructor and no loaded data, zero sizes and a default
                // Location and state would be applied here.
                window.Height = _height;
                window.Width = _width;
                window.StartPosition = _startPosition;
                // Location only takes effect when StartPosition is Manual, so the order of these
                // lines matters: StartPosition is set before Location.
                window.Location = _location;
                window.WindowState = _windowState;
            }

            private void Form_ResizeEnd(object sender, EventArgs e)
            {
                AssignWindowSettings(UserWindow);
                // Saves the whole manager after every resize end, and save errors are ignored so
                // that dragging a window never throws.
                SaveCurrSettings();
            }

            private void Form_ResizeBegin(object sender, EventArgs e)
            {
                AssignWindowSettings(UserWindow);
            }

            private void SaveCurrSettings()
            {
                try
                {
                    SettingsFormManager.Instance.Save();
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static SettingsFormManager Instance
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SettingsFormManager(_fileName);
                }
                return _manager;
            }
        }
    }
}
