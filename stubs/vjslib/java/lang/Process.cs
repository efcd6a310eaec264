// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Process over a System.Diagnostics.Process.</summary>
	public class Process
	{
		private readonly global::System.Diagnostics.Process process;

		internal Process(global::System.Diagnostics.Process process) => this.process = process;

		public java.io.OutputStream getOutputStream() => new java.io.OutputStream.NetStream(process.StandardInput.BaseStream);

		public java.io.InputStream getInputStream() => new java.io.InputStream.NetStream(process.StandardOutput.BaseStream);

		public int waitFor()
		{
			process.WaitForExit();
			return process.ExitCode;
		}

		public void destroy()
		{
			if (!process.HasExited)
			{
				process.Kill();
			}
		}
	}
}
