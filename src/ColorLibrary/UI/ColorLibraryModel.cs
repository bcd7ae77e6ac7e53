/*
 * Holds the state behind the color library chooser: the data source made by the factory, the
 * loaded library name, and the illuminant, density status and INI file used to build the four
 * process colors. LoadLibraryName must be called before GetCurrentTargetColors or
 * GetCurrentTargetColor, which throw ApplicationException while no name is stored. Every public
 * member is virtual. The nested NUnit fixture checks the model against an in-memory data source
 * that lists three libraries and no colors.
 */
using System;
using System.Collections.Generic;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;
using NUnit.Framework;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;

namespace ColorLibrary.UI
{
    public class ColorLibraryModel
    {
        private readonly ColorDataSource _colorDataSource;
        /// <summary>
        /// Null until LoadLibraryName is called; the two lookup methods treat null as "no library
        /// loaded".
        /// </summary>
        private string _libraryName;
        private readonly EIllumObs _eIllumObs;
        private readonly EDensityStatus _eDensityStatus;
        private readonly ATS2IniFile _ats2INIFile;

        /// <summary>
        /// The factory receives the same illuminant and density status later used for the process
        /// colors, so the data source and those colors share one viewing setting.
        /// </summary>
        public ColorLibraryModel(ColorDataSourceFactory factory, EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType, ATS2IniFile ats2INIFile)
        {
            _eIllumObs = illumObs;
            _eDensityStatus = densityStatus;
            _ats2INIFile = ats2INIFile;
            _colorDataSource = factory.CreateTemplateColorDataSource(_eIllumObs, _eDensityStatus, applicationType);
        }

        /// <summary>
        /// Protected constructor to allow mocks inheriting from this class.
        /// </summary>
        protected ColorLibraryModel()
        {
        }

        /// <summary>
        /// Each call asks the data source again; nothing is cached here.
        /// </summary>
        public virtual List<TemplateColorGroup> GetColorLibraries()
        {
            return _colorDataSource.ListColorGroups();
        }

        /// <summary>
        /// Returns the names, not TargetColor objects, of the loaded library's colors of this patch
        /// type; callers resolve each name with GetCurrentTargetColor.
        /// </summary>
        public virtual System.Collections.ArrayList GetCurrentTargetColors(ColorBar.EPatchType patchType)
        {
            if (_libraryName == null)
            {
                throw new System.ApplicationException("No library was loaded.");
            }
            return _colorDataSource.ListTargetColorNames(_libraryName, patchType);
        }

        /// <summary>
        /// Stores the name without checking it against GetColorLibraries; passing null returns the
        /// model to the not-loaded state.
        /// </summary>
        public virtual void LoadLibraryName(string name)
        {
            _libraryName = name;
        }

        /// <summary>
        /// The name check comes first, so a null name throws ArgumentNullException even when no
        /// library is loaded.
        /// </summary>
        public virtual TargetColor GetCurrentTargetColor(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException("name");
            }

            if (_libraryName == null)
            {
                throw new System.ApplicationException("No library was loaded.");
            }

            // The data source takes the color name before the library name.
            return _colorDataSource.LoadTargetColor(name, _libraryName);
        }

        /// <summary>
        /// Builds four solid colors, Black, Cyan, Magenta and Yellow in that order, on every read.
        /// Each holds one ColorData in CAL_REFL_LAB space, read from the INI file with this model's
        /// illuminant and density status. The controller relies on this order and count for its
        /// swatches and its process ink indexes.
        /// </summary>
        public virtual TargetColor[] ProcessTargetColors
        {
            get
            {
                // A new group object is created on each read and shared by the four colors of that
                // array.
                TemplateColorGroup colorGroup = new TemplateColorGroup { Name = "Mock Color Library" };
                return new[]
                           {
                               TargetColor.CreateSolid("Black", colorGroup, 0, null,
                                                     new List<ColorData>(new[]
                                                                             {
                                                                                 new ColorData(
                                                                                     _ats2INIFile.GetBlackProcessColor(),
                                                                                     _eIllumObs, _eDensityStatus,
                                                                                     ECalSpaceType.CAL_REFL_LAB, null, 0, null,
                                                                                     null, null)
                                                                             })
                                                     ),
                               TargetColor.CreateSolid("Cyan", colorGroup, 0, null,
                                                     new List<ColorData>(new[]
                                                                             {
                                                                                 new ColorData(
                                                                                     _ats2INIFile.GetCyanProcessColor(),
                                                                                     _eIllumObs, _eDensityStatus,
                                                                                     ECalSpaceType.CAL_REFL_LAB, null, 0, null,
                                                                                     null, null)
                                                                             })
                                                     ),
                               TargetColor.CreateSolid("Magenta", colorGroup, 0, null,
                                                     new List<ColorData>(new[]
                                                                             {
                                                                                 new ColorData(
                                                                                     _ats2INIFile.GetMagentaProcessColor(),
                                                                                     _eIllumObs, _eDensityStatus,
                                                                                     ECalSpaceType.CAL_REFL_LAB, null, 0, null,
                                                                                     null, null)
                                                                             })
                                                     ),
                               TargetColor.CreateSolid("Yellow", colorGroup, 0, null,
                                                     new List<ColorData>(new[]
                                                                             {
                                                                                 new ColorData(
                                                                                     _ats2INIFile.GetYellowProcessColor(),
                                                                                     _eIllumObs, _eDensityStatus,
                                                                                     ECalSpaceType.CAL_REFL_LAB, null, 0, null,
                                                                                     null, null)
                                                                             })
                                                     )
                           };
            }
        }

        /// <summary>
        /// Nested inside the model so the tests can read its private fields directly.
        /// </summary>
        [TestFixture]
        public class ColorLibraryModelTest
        {
            private ColorLibraryModel _model;

            /// <summary>
            /// Runs before every test, so each test starts with a fresh model whose library name is
            /// null.
            /// </summary>
            [SetUp]
            public void SetUp()
            {
                _model = new ColorLibraryModel(
                    new ColorDataSourceFactoryMock(), EIllumObs.ILLUMINANT_D50_OBSERVER_2, 
                    EDensityStatus.STATUS_E_DENSITY, EApplicationType.ATSII, new ATS2IniFile(new TestingINIFileFactory()));
            }

            [Test]
            public void TestConstructor()
            {
                // Shows the constructor stored what the mock factory returned.
                Assert.IsNotNull(_model._colorDataSource);
            }

            [Test]
            public void TestGetColorBarLibraryNames()
            {
                // The expected count, names and order come from ColorDataSourceMock's constructor.
                List<TemplateColorGroup> list = _model.GetColorLibraries();
                Assert.AreEqual(3, list.Count);
                Assert.AreEqual("CLib1", list[0].Name);
                Assert.AreEqual("CLib2", list[1].Name);
                Assert.AreEqual("CLib3", list[2].Name);
            }

            [Test]
            public void TestLoadLibraryName()
            {
                _model.LoadLibraryName("CLib1");
                // AreSame checks reference identity: the field keeps the very string object that
                // was passed in.
                Assert.AreSame("CLib1", _model._libraryName);
            }

            [Test]
            public void TestGetCurrentTargetColors()
            {
                _model.LoadLibraryName("CLib1");
                // CLib1 is the only name for which the mock returns its list, and that list starts
                // empty, hence a count of 0.
                System.Collections.ArrayList target = _model.GetCurrentTargetColors(ColorBar.EPatchType.SOLID);
                Assert.IsNotNull(target);
                Assert.AreEqual(0, target.Count);
            }

            /// <summary>
            /// SetUp leaves the library name null, so the call must throw the ApplicationException
            /// the attribute expects.
            /// </summary>
            [Test]
            [ExpectedException(typeof(System.ApplicationException))]
            public void TestGetCurrentTargetColorsNoDefn()
            {
                // trying to do this without a library loaded
                _model.GetCurrentTargetColors(ColorBar.EPatchType.SOLID);
            }

            /// <summary>
            /// Lets the model's constructor run without a database: whatever illuminant, density
            /// status or application type is passed, it returns a new ColorDataSourceMock.
            /// </summary>
            public class ColorDataSourceFactoryMock : ColorDataSourceFactory
            {
                public override ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
                {
                    return new ColorDataSourceMock();
                }
            }

            /// <summary>
            /// In-memory data source for the tests. It lists three libraries and returns the shared
            /// TargetColorNameList only for CLib1. Every other member is a no-op or returns -1,
            /// false or null, except HasTargetColor.
            /// </summary>
            public class ColorDataSourceMock : ColorDataSource
            {
                // for the current colorlibrary
                public System.Collections.ArrayList TargetColorNameList;

                // for the colorlibrary listing
                public List<TemplateColorGroup> ColorLibraryList;

                public ColorDataSourceMock()
                {
                    // Order matters, since TestGetColorBarLibraryNames checks the names by index.
                    ColorLibraryList = new List<TemplateColorGroup>(new[]
                    {
                        new TemplateColorGroup { Name = "CLib1"}, 
                        new TemplateColorGroup { Name = "CLib2"}, 
                        new TemplateColorGroup { Name = "CLib3"}
                    });
                    TargetColorNameList = new System.Collections.ArrayList();
                }

                /// <summary>
                /// The write members return -1 or do nothing, so no test changes stored data.
                /// </summary>
                public override int AddColor(string strGroupName, ATSIICore.Inks.Ink ink)
                {
                    return -1;
                }

                public override int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, System.DateTime? plExpiration, int plStatus)
                {
                    return -1;
                }

                public override bool CanDeleteColor(string strColorGroupName, string strColorName)
                {
                    return false;
                }

                public override bool CanDeleteColorGroup(string strColorGroupName)
                {
                    return false;
                }

                public override void DeleteColor(string strColorGroupName, string strColorName)
                {
                }

                public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
                {
                    return -1;
                }

                public override int RenameColorGroup(string strCurrentName, string strNewName)
                {
                    return -1;
                }

                public override ATSIICore.Inks.Ink LoadInk(string strColorGroupName, string strColorName)
                {
                    return null;
                }

                public override ATSIICore.Inks.InkDefinition LoadInkDefinition(string name)
                {
                    return null;
                }

                public override int StoreInkDefinition(ATSIICore.Inks.InkDefinition inkDefn)
                {
                    return -1;
                }

                /// <summary>
                /// Returns the field itself, so changes a caller makes to the list show in later
                /// calls.
                /// </summary>
                public override List<TemplateColorGroup> ListColorGroups()
                {
                    return ColorLibraryList;
                }

                public override void DeleteColorGroup(string strColorGroupName)
                {
                }

                public override void DeletePantoneLiveColorGroups()
                {
                }

                public override void InvalidatePantoneLiveColorGroups()
                {
                }

                public override TemplateColorGroup LoadTemplateColorGroup(string colorGroupName)
                {
                    return null;
                }

                public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
                {
                    return null;
                }

                public override TargetColor LoadTargetColor(System.Guid plGuid)
                {
                    return null;
                }

                /// <summary>
                /// Reports every color as present, whatever names are passed.
                /// </summary>
                public override bool HasTargetColor(string strColorName, string strColorGroupName)
                {
                    return true;
                }

                /// <summary>
                /// String.Equals here is ordinal and case sensitive, so only the exact name CLib1
                /// gets the list; any other name, including null, gets null.
                /// </summary>
                public override System.Collections.ArrayList ListTargetColorNames(string strColorGroupName, ColorBar.EPatchType patchType)
                {
                    if ("CLib1".Equals(strColorGroupName))
                    {
                        return TargetColorNameList;
                    }
                    return null;
                }

                public override System.Collections.ArrayList ListInkNames(string strColorGroupName)
                {
                    return null;
                }

                public override System.Collections.Generic.IList<TemplateColorGroup> GetTemplateColorGroups()
                {
                    return null;
                }
                public override void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, System.DateTime? plExpiration, int plStatus)
                {
                }
            }
        }
    }
}
