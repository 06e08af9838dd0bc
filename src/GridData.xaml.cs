/*
 * Defines the record for one media item (title, address, creation time, description, visibility
 * flag and play count) and an observable collection of those records. The collection raises change
 * notifications when items are added or removed, so a view bound to it refreshes on those changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;



namespace SL3Demo
{
    /// <summary>
    /// Plain property bag: the setters only store values and raise no change events, so editing an
    /// item already in the collection sends no notification; only adding or removing items through
    /// the collection does.
    /// </summary>
    public class MediaInfo
    {
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _URL;
        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }
        private DateTime _Created;
        public DateTime Created
        {
            get { return _Created; }
            set { _Created = value; }
        }
        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private bool _Public;
        public bool Public
        {
            get { return _Public; }
            set { _Public = value; }
        }
        private int _playCount;
        public int playCount
        {
            get { return _playCount; }
            set { _playCount = value; }
        }
    }
    public class MediaCollection : ObservableCollection<MediaInfo> //Collection representing the list of media
    {

    }

}
