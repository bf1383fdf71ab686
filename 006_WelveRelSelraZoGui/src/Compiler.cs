/*
 * Compiles C# source text in memory with the CodeDom C# provider, referencing only System.dll, and
 * returns one named type from the built assembly. Compiler errors and warnings are gathered into
 * one message, which is logged as an error if any error occurred and as a warning otherwise. Any
 * error makes the method return null.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using log4net;
using I18n=WelveRel.SelraZo.I18n;

namespace WelveRel.SelraZo.Gui
{
	public class Compiler
	{
		private ILog _log = LogManager.GetLogger(typeof(Compiler));
		#region Compiler member functions

		public System.Type CompileSingleType(string code, string targetAssembly, string fullyQualifiedTypeName)
		{
			CodeDomProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
			ICodeCompiler cc = provider.CreateCompiler();

			CompilerParameters param = new CompilerParameters();			
			param.GenerateInMemory = true;
			param.GenerateExecutable = false;
			param.IncludeDebugInformation = false;
			param.OutputAssembly = targetAssembly;
			param.ReferencedAssemblies.Add("System.dll");

			CompilerResults res = cc.CompileAssemblyFromSource(param, code);

			// parse the errors
			string errors = "";
			int nWarnings = 0;
			int nErrors = 0;
			foreach (CompilerError err in res.Errors) 
			{
				errors += "\n";
				if (err.IsWarning) 
				{
					errors += "Warning";
					nWarnings++;
				} 
				else 
				{
					errors += "Error";
					nErrors++;
				}
				errors += " in line " + err.Line + ": " + err.ErrorText;
			}

			// write output into log system
			if (nErrors > 0 || nWarnings > 0) 
			{
				// Example: two warnings and no errors produce "Compiled successfully( warnings: 2
				// ):" followed by the collected lines.
				string logString;
				if (nErrors == 0) 
				{
					logString = "Compiled successfully";
				} 
				else 
				{
					logString = "Compilation failed";
				}
				
				if (nErrors > 0 || nWarnings > 0) 
				{
					logString += "(";
					if (nWarnings > 0) 
					{
						logString += " warnings: " + nWarnings;
					}
					if (nErrors > 0) 
					{
						logString += " errors: " + nErrors;
					}
					logString += " ):" + errors;
				}
				
				if (nErrors > 0) 
				{
					_log.Error(logString);
				} 
				else 
				{
					_log.Warn(logString);
				}
			}

			// Warnings alone still return a type, which is null if the name is not in the
			// assembly.
			if (nErrors == 0) 
			{
				return res.CompiledAssembly.GetType(fullyQualifiedTypeName);
			} 

			return null;
		}
		#endregion
	}
}
