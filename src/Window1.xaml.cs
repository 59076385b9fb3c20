using System;
using Forms = System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Windows;
using System.Linq;

namespace CameraDownloader
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
	public partial class Window1 : Window
	{
		string picturesPath;
		string cardPath;
		string metadata;
		bool move = true;
		bool overwrite = false;

		bool picsDone = false;
		bool moviesDone = false;
		readonly object doneLock = new object();

		public Window1()
		{
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Only the stored path is checked here; a missing folder leaves the folder box empty.
			picturesPath = Properties.Settings.Default.PicturePath;
			if (!verifyPath(picturesPath))
				return;
			folderBox.Text = Properties.Settings.Default.LastPath;
		}

		private void okBtn_Click(object sender, RoutedEventArgs e)
		{
			if (folderBox.Text.Length < 1)
			{
				MessageBox.Show("No folder selected", "Selection Error", MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			//Save this setting
			picturesPath = folderBox.Text;
			Properties.Settings.Default.LastPath = picturesPath;
			Properties.Settings.Default.Save();

			cardPath = Properties.Settings.Default.CardPath;
			metadata = eventBox.Text;
			if (!verifyPath(cardPath))
				return;

			//Get files
			string[] pictures = Directory.GetFiles(cardPath, "*.jpg");
			string[] movies = Directory.GetFiles(cardPath, "*.avi");
			string[] remove = Directory.GetFiles(cardPath, "*.thm");
			// The maximum counts every picture, movie and thumbnail, and each one processed adds
			// exactly 1 through UpdateProgress.
			progressBar1.Maximum = pictures.Length + movies.Length + remove.Length;

			//Get settings from UI
			if (moveCheck.IsChecked == false)
				move = false;
			if (overwriteCheck.IsChecked == true)
				overwrite = true;

			// Pictures and movies run on separate threads; each sets its done flag and calls
			// CompleteDownload, so the completion message appears only once both flags are set.
			ThreadStart pictureThreadStart = delegate
			{
				if (pictures.Length > 0)
				{
					processCamera(pictures);
					picsDone = true;
					CompleteDownload();
				}
				else
				{
					picsDone = true;
					CompleteDownload();
				}
			};
			ThreadStart movieThreadStart = delegate
			{
				if (movies.Length > 0)
				{
					processCamera(movies);

					// Thumbnail files are deleted only on the movie thread and only when at least
					// one movie exists.
					if (remove.Length > 0)
						Remove(remove);
					moviesDone = true;
					CompleteDownload();
				}
				else
				{
					moviesDone = true;
					CompleteDownload();
				}
			};

			okBtn.IsEnabled = false;
			new Thread(pictureThreadStart).Start();
			new Thread(movieThreadStart).Start();
		}

		private bool verifyPath(string path)
		{
			if (!Directory.Exists(path))
			{
				MessageBox.Show(string.Format("Cannot access '{0}'", path), "Folder Error", MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Copies or moves files from the camera to the PC, putting them into a subfolder with the camera date.
		/// The subfolder can have metadata, which is the text in the textbox
		/// </summary>
		/// <param name="files">The list of files to process</param>
		private void processCamera(string[] files)
		{
			foreach (string file in files)
			{
				int ind = file.LastIndexOf('\\') + 1;
				string filename = file.Substring(ind, file.Length - ind);

				try
				{
					//Get output path for file
					string path = Path.Combine(picturesPath, File.GetCreationTime(file).ToString("yyyy-MM-dd"));
					if (!string.IsNullOrEmpty(metadata))
						path += string.Format(" - {0}", metadata);

					//Make sure directory exists, make if necessary
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);

					string outFile = Path.Combine(path, filename);
					// An existing file is replaced only when overwrite is set; otherwise the card
					// file stays in place and is still counted.
					if (File.Exists(outFile) && overwrite == true)
						File.Delete(outFile);
					if (!File.Exists(outFile))
					{
						//Actually move or copy the file
						if (move)
							File.Move(file, outFile);
						else
							File.Copy(file, outFile);
					}
				}
				catch (Exception ex)
				{
					// Any error (a full disk, a write-protected card, a denied folder) is shown and the
					// next file taken, so it does not end the program. The worker thread cannot show UI
					// directly, so the error box is marshalled to the window's dispatcher.
					Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
					{
						MessageBox.Show(ex.Message, "Download Error", MessageBoxButton.OK, MessageBoxImage.Error);
					}));
				}

				//Update progress bar
				UpdateProgress();
			}
		}

		private void Remove(string[] files)
		{
			foreach (string item in files)
			{
				try
				{
					File.Delete(item);
				}
				catch (Exception ex)
				{
					Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
					{
						MessageBox.Show(ex.Message, "Download Error", MessageBoxButton.OK, MessageBoxImage.Error);
					}));
				}
				UpdateProgress();
			}
		}

		private void UpdateProgress()
		{
			// Runs on worker threads; the increment is marshalled to the UI thread that owns the
			// progress bar.
			progressBar1.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
			{
				progressBar1.Value += 1;
			}));
		}

		private void browseBtn_Click(object sender, RoutedEventArgs e)
		{
			Forms.FolderBrowserDialog fbd = new Forms.FolderBrowserDialog();
			fbd.RootFolder = Environment.SpecialFolder.MyPictures;
			if (fbd.ShowDialog() == Forms.DialogResult.OK)
				folderBox.Text = fbd.SelectedPath;
		}

		private void galleryBtn_Click(object sender, RoutedEventArgs e)
		{
			var p = new System.Diagnostics.Process();
			p.StartInfo.FileName = picturesPath;
			p.Start();
			// Opening the folder in the shell ends the application.
			Environment.Exit(0);
		}

		void CompleteDownload()
		{
			// Both threads may finish at once: only the first to see both flags set clears them and
			// shows the message.
			lock (doneLock)
			{
				if (!(picsDone && moviesDone))
					return;
				picsDone = moviesDone = false;
			}
			this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(delegate
			{
				okBtn.Visibility = Visibility.Hidden;
				galleryBtn.Visibility = Visibility.Visible;
				galleryBtn.IsEnabled = true;

				MessageBox.Show("Done", "Download Complete", MessageBoxButton.OK, MessageBoxImage.Information);
			}));
		}
	}
}
