using System;
using System.Reflection;
using System.IO;

using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.fenvovio.jgl;


namespace com.renvonix.resources
{
/**
 * Parses a string input file and extracts the properties within. It also
 * creates Java interface constants based on the properties within an input
 * file, however, these are not used anywhere.
 */

public class ResourceScript
{
	/**
	 * Greek uses a wider character set, so strings when translated will
	 * be slightly longer so can can allow for this.
	 */
	private const double DEFAULT_SCALING_FACTOR = 1.4;
	private const System.String DELIMITER = "~";

	private static readonly BinaryPredicate stringSortPredicate = new ResourceScript.KeyPairPredicate();

	private ResourceEngine resourceEngine;
	private ResourceBuilder resourceBuilder;

	private double scalingFactor;

	/**
	 * Represents the strings that are not greeked, see the resource input file:
	 * ObnoFen_enu.txt
	 */
	private HashSet greekExclusionSet;

	/** The environment variable that stores the resources directory */
	private const System.String DIR_AD_RESOURCES = "DIR_AD_RESOURCES";

/**
 * The name of this assembly, used to locate the working directory.
 */
private const System.String RESOURCE_ASSEMBLY = "renvonix-resources";

	public ResourceScript() : this(DEFAULT_SCALING_FACTOR)
	{
	}

	public ResourceScript(double scalingFactor)
	{
		resourceEngine = new ResourceEngine();
		resourceBuilder = new ResourceBuilder();

		this.greekExclusionSet = new HashSet();

		this.scalingFactor = scalingFactor;
	}

	/**
	 * The program main entry point.
	 */
	public static void main(System.String[] args)
	{
		ResourceScript script = null;
		if (args == null || args.Length == 0)
		{
			script = new ResourceScript();
		}
		else
		{
			if (args.Length > 1 || (args.Length == 1 && args[0].Equals("-?")))
			{
				System.Console.Out.WriteLine("usage: ResourceScript <string-scaling-factor>");
				System.Environment.Exit(0);
			}
			else if (args.Length == 1)
			{
				script = new ResourceScript(System.Convert.ToDouble(args[0], System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		if (script != null)
		{
			script.execute();
		}
	}

	public virtual void  execute()
	{
		ResourceScript self = this;

		try
		{
			// We get the absolute directory location of where THIS class is located ...
			System.String thisClass = this.GetType().FullName;
			int classNameIndex = thisClass.LastIndexOf(".");
			System.String packagesPath = thisClass.Substring(0, (classNameIndex) - (0)).Replace('.', '\\');

			System.String assemblyPath = Assembly.GetExecutingAssembly().Location;
			classNameIndex = assemblyPath.IndexOf(RESOURCE_ASSEMBLY, 0, StringComparison.OrdinalIgnoreCase);
			assemblyPath = assemblyPath.Substring(0, (classNameIndex + RESOURCE_ASSEMBLY.Length + 1) - (0));
			java.io.File assemblyDirectory = null;
			if (classNameIndex >= 0)
			{
				assemblyDirectory = new java.io.File(assemblyPath + packagesPath);
			}

			// set current directory
			System.IO.Directory.SetCurrentDirectory(assemblyPath);

			// assemblyDirectory... is where the packages \ ... \ locale \ dir are found
			System.String resourceDirectoryPath = self.getResourceDirPath();
			java.io.File resourceDirectory = resourceDirectoryPath == null?assemblyDirectory:new java.io.File(resourceDirectoryPath);
			java.io.File resourceFile = new java.io.File(assemblyDirectory, "ObnoFen_enu.txt");
			java.io.File dialogFile = new java.io.File(assemblyDirectory, "ObnoFenDlg_enu.txt");

			java.io.File stringConstantsFile = new java.io.File(resourceDirectory, "IStrings.java");
			java.io.File nonImagesResourcesFile = new java.io.File(resourceDirectory, "ObnoFen_enu.resources");
			java.io.File nonImagesResourcesFile_ell = new java.io.File(resourceDirectory, "ObnoFen_ell.resources");
			java.io.File resourcesjarFile = new java.io.File(resourceDirectory, "ObnoFenImages_enu.resources");

			HashMap resourceMap = new HashMap();

			ResourceFileHandler.loadStringResources(resourceFile, resourceMap, new ResourceScript.GreekExclusionFunction(this));

			ResourceFileHandler.loadDialogResources(dialogFile, resourceMap);

			self.createStringConstantsFile(stringConstantsFile, resourceMap);

			self.createNonImagesFile(nonImagesResourcesFile, resourceMap, false);

			self.createNonImagesFile(nonImagesResourcesFile_ell, resourceMap, true);

			resourceBuilder.addResources(resourceEngine);
			resourceEngine.storeImageLists();

			resourceEngine.saveAs(resourcesjarFile.getAbsolutePath());
			MessageBox.show("Finished building resources.", "Resource Builder");
		}
		catch (System.Exception jlE)
		{
			System.Console.Error.WriteLine(jlE.ToString());
			MessageBox.show(jlE.ToString(), "Error Building Resources");
		}
	}

	private void  closeReader(System.IO.TextReader reader)
	{
		try
		{
			if (reader != null)
			{
				reader.Close();
			}
		}
		catch (System.Exception)
		{
		}
	}

	private void  closeWriter(System.IO.TextWriter writer)
	{
		try
		{
			if (writer != null)
			{
				writer.Close();
			}
		}
		catch (System.Exception)
		{
		}
	}

	/**
	 * The default Resource object include only string based properties, this
	 * methods adds resources that greek the strings.
	 */

	private void  createNonImagesFile(java.io.File nonImagesResourcesFile, HashMap resourceMap, bool greekIt)
	{
		ResourceScript self = this;
		ResourceSet nonImagesResources = new ResourceSet();

		java.util.Enumeration enum_ = resourceMap.keys();
		while (enum_.hasMoreElements())
		{
			System.String key = (System.String) enum_.nextElement();
			System.Object value_ = resourceMap.get(key);

			if (greekIt && value_ is System.String)
			{
				System.String stringValue = (System.String) value_;
				if (stringValue.Trim().Length > 0 && greekExclusionSet.get(key) == null)
				{
					value_ = self.greekIt(stringValue);
				}
			}

			nonImagesResources.setProperty(key, value_);
		}

		// Mark the greeked resources with the greek language ...
		if (greekIt)
		{
			nonImagesResources.setProperty("RESOURCE_LANGUAGE", "ell");
		}

		ResourceFileHandler.writeResources(nonImagesResourcesFile, nonImagesResources);
	}

	/**
	 * Create the java interface IStrings that is not used in the code at all.
	 */

	private void  createStringConstantsFile(java.io.File stringConstantsFile, HashMap resourceMap)
	{
		ResourceScript self = this;

		System.IO.StreamWriter fileWriter = null;
		System.IO.TextWriter printWriter = null;

		try
		{
			fileWriter = new System.IO.StreamWriter(stringConstantsFile.getPath());
			printWriter = fileWriter;

			printWriter.WriteLine("// Copyright (c) 1998-2003. Renvonix, Inc. All rights reserved.");
			printWriter.WriteLine("");
			printWriter.WriteLine("package com.renvonix.executive.locale.resources;");
			printWriter.WriteLine("");
			printWriter.WriteLine("/** DO NOT EDIT THIS FILE. This interface was generated automatically using the ResourceBuilder */");
			printWriter.WriteLine("");
			printWriter.WriteLine("public interface IStrings");
			printWriter.WriteLine("{");

			com.fenvovio.jgl.Array resourceKeyArray = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(resourceMap, resourceKeyArray);
			com.fenvovio.jgl.algorithms.Sorting.sort(resourceKeyArray, stringSortPredicate);

			// Arbitrarily insert a string constant for the no string ...
			// ... the key is arbitrary ... and if the no string property gets used ...
			// ... somehow ... we'll see the description NO STRING in the code, etc.
			resourceKeyArray.insert(0, new Pair("_NULL_STRING", "Null String"));

			java.util.Enumeration enum_ = resourceKeyArray.elements();
			while (enum_.hasMoreElements())
			{
				Pair pair = (Pair) enum_.nextElement();
				System.Object value_ = pair.second;
				if (value_ is System.String)
				{
					printWriter.WriteLine("\tpublic static final String " + pair.first + " = \"" + pair.first + "\";");
				}
			}

			printWriter.WriteLine("}");
		}
		finally
		{
			self.closeWriter(printWriter);
			self.closeWriter(fileWriter);
		}
	}

	/**
	 * Returns the directory of the input resource files.
	 *
	 * @return the absolute file to the resource directory path
	 */

	private System.String getResourceDirPath()
	{
		System.String result = null;

		try
		{
			result = System.Environment.GetEnvironmentVariable(DIR_AD_RESOURCES);
		}
		catch (System.Exception)
		{
			result = null;
		}

		return result;
	}

	/**
	 * Returns the translated greek text.
	 *
	 * @param candidate
	 *			the string to be translated
	 * @return the greek translation
	 */

	private System.String greekIt(System.String candidate)
	{
		ResourceScript self = this;

		if (candidate.IndexOf(DELIMITER) != - 1)
		{
			System.String result = "";
			System.String [] tokens = candidate.Split(DELIMITER.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
			foreach (System.String t in tokens)
			{
				result = result + self.greekIt(t) + DELIMITER;
			}
			return result.Substring(0, (result.LastIndexOf(DELIMITER)) - (0));
		}

		System.Char[] oldChars = candidate.ToCharArray();
		int oldCharsCount = oldChars.Length;

		int newCharsCount = (int) (scalingFactor * oldCharsCount + 0.5);
		// We avoid little string for the buttons and such ... we pad them on out ...
		newCharsCount = (newCharsCount >= oldCharsCount + 2?newCharsCount:oldCharsCount + 2);
		System.Char[] newChars = new System.Char[newCharsCount];

		newChars[0] = '\u00f4';
		newChars[newCharsCount - 1] = '\u00f4';

		int maxNewCharIndex = newCharsCount - 2;
		int i;
		for (i = 0; (i < oldCharsCount) && (i < maxNewCharIndex); i++)
		{
			newChars[i + 1] = oldChars[i];
		}

		if (oldCharsCount < maxNewCharIndex)
		{
			for (++i; (i <= maxNewCharIndex); i++)
			{
				newChars[i] = '\u00fe';
			}
		}

		return new System.String(newChars);
	}


	// My little local BinaryPredicate ... for sorting my key ...
	// ... string descriptions ... ciao.
	public class KeyPairPredicate : com.fenvovio.jgl.BinaryPredicate
{
	public virtual bool execute(System.Object first, System.Object second)
	{
	System.String firstStr = (System.String) ((Pair) first).first;
	System.String secondStr = (System.String) ((Pair) second).first;
	return System.String.CompareOrdinal(firstStr, secondStr) > 0?false:true;
	}
}

	// My little local UnaryFunction ... for saving the keys in string
	// ... resources file that are NOT supposed to get the greek
	// ... reductio ... even though they are in the string resources ... because
	// ... they are needed during app launch ... and on mac ... able to get
	// ... greek is only loaded later ... so that this is the work around for it.
	public class GreekExclusionFunction : com.fenvovio.jgl.UnaryFunction
	{
		public GreekExclusionFunction(ResourceScript enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}
		public virtual System.Object execute(System.Object object_Renamed)
		{
			System.String stringValue = (System.String) object_Renamed;
			if (stringValue.StartsWith("@"))
			{
				this.enclosingInstance.greekExclusionSet.add(stringValue.Substring(1, stringValue.IndexOf("=") - 1).Trim());
			}
			return null;
		}
		private ResourceScript enclosingInstance;
	} // End inner class GreekExclusionFunction

} // End class ResourceScript

} // End package
