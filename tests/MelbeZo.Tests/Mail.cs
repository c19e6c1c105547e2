using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelbeZo.Tests
{
	/// <summary>The mail that the test servers hold: what reached the SMTP server, and the bounce mailbox (POP3).</summary>
	public static class Mail
	{
		public static readonly string Received = Path.Combine(Desktop.Root, "var/smtp/new");
		public static readonly string Bounce = Path.Combine(Desktop.Root, "var/mail/bounce/Maildir");

		/// <summary>The mails that reached the SMTP server while the action ran.</summary>
		public static List<string> Sent(Action action)
		{
			HashSet<string> before = new HashSet<string>(Directory.GetFiles(Received));
			action();
			return Directory.GetFiles(Received).Where(f => !before.Contains(f)).OrderBy(f => File.GetLastWriteTimeUtc(f)).Select(File.ReadAllText).ToList();
		}

		/// <summary>Empties the bounce mailbox and puts these messages in it.</summary>
		public static void PutBounces(params string[] messages)
		{
			foreach(string dir in new[] {"new", "cur"})
				foreach(string f in Directory.GetFiles(Path.Combine(Bounce, dir)))
					File.Delete(f);
			for(int i=0;i<messages.Length;i++)
				File.WriteAllText(Path.Combine(Bounce, "new", "test" + i), messages[i]);
		}
	}
}
