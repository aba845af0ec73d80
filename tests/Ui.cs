using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives the forms as a user would: calls their handlers and answers the modal dialogs they open.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		/// <summary>How many Runs are under way; a Click outside any is watched for dialogs too.</summary>
		static volatile int s_Depth;

		/// <summary>
		/// Runs the handler; each answer is applied, in order, to the next modal dialog that opens meanwhile.
		/// A dialog beyond the answers is cancelled and fails the test.
		/// </summary>
		public static void Run(Action handler, params Action<Form>[] answers)
		{
			int depth = ++s_Depth;
			// The forms already open are not this Run's dialogs.
			ArrayList handled = new ArrayList();
			foreach (Form f in Application.OpenForms)
				handled.Add(f);
			int next = 0;
			Exception failure = null;
			bool done = false;
			// The dialogs' own message loops run the answers; this thread only looks for them.
			Thread watcher = new Thread(delegate()
			{
				while (!done)
				{
					Thread.Sleep(50);
					ArrayList open = new ArrayList();
					try
					{
						foreach (Form f in Application.OpenForms)
							open.Add(f);
					}
					catch (InvalidOperationException)
					{
						continue;
					}
					foreach (Form f in open)
					{
						// A Run inside one of this Run's answers answers its own dialogs.
						if (done || depth != s_Depth || f == null || !f.IsHandleCreated || !f.Visible || !f.Modal || handled.Contains(f))
							continue;
						handled.Add(f);
						Action<Form> answer = next < answers.Length ? answers[next] : null;
						next++;
						f.BeginInvoke((MethodInvoker)delegate
						{
							try
							{
								if (answer == null)
									throw new InvalidOperationException("a dialog opened that the test did not expect: " + f.Text);
								answer(f);
							}
							catch (Exception e)
							{
								failure = failure ?? e;
								f.DialogResult = DialogResult.Cancel;
							}
						});
						break;
					}
				}
			});
			watcher.IsBackground = true;
			watcher.Start();
			try
			{
				handler();
			}
			finally
			{
				done = true;
				watcher.Join();
				s_Depth--;
			}
			if (failure != null)
				throw failure;
			Assert.Equal(answers.Length, next);
		}

		/// <summary>Calls the handler or method of that name.</summary>
		public static object Call(object target, string method, params object[] args)
		{
			Type t = target as Type ?? target.GetType();
			try
			{
				return t.GetMethod(method, All).Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Calls a Click or other EventHandler-shaped handler; outside a Run, no dialog may open.</summary>
		public static void Click(object form, string handler)
		{
			if (s_Depth > 0)
				Call(form, handler, null, EventArgs.Empty);
			else
				Run(() => Call(form, handler, null, EventArgs.Empty));
		}

		public static T Get<T>(object target, string field)
		{
			return (T)FindField(target.GetType(), field).GetValue(target);
		}

		public static void Set(object target, string field, object value)
		{
			FindField(target.GetType(), field).SetValue(target, value);
		}

		static FieldInfo FindField(Type t, string field)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, All);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(field);
		}

		/// <summary>An answer that presses the dialog's button with that text.</summary>
		public static Action<Form> Press(string text)
		{
			return delegate(Form f) { Find<Button>(f, text).PerformClick(); };
		}

		/// <summary>An answer to a file or folder dialog: gives it the paths and closes it with OK.</summary>
		public static Action<Form> FileName(params string[] paths)
		{
			return delegate(Form f)
			{
				CommonDialog dialog = Get<CommonDialog>(f, "owner");
				if (dialog is FolderBrowserDialog)
					((FolderBrowserDialog)dialog).SelectedPath = paths[0];
				else
				{
					Set(dialog, "fileNames", paths);
					// Else the dialog's own closing handler turns the result into Cancel.
					Set(dialog, "disable_form_closed_event", true);
				}
				f.DialogResult = DialogResult.OK;
			};
		}

		/// <summary>The first control of that type, and with that text when given, under the parent.</summary>
		public static T Find<T>(Control parent, string text) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T && (text == null || c.Text.Replace("&", "") == text))
					return (T)c;
				T inner = Find<T>(c, text);
				if (inner != null)
					return inner;
			}
			return null;
		}
	}
}
