/*
 * Builds HTML summary fragments from a PreOPQuestionnaire, one private method per question. It
 * also faxes a rendered MAIDForm page and files the faxed PDF against a patient. Each summary
 * method fills PreOpSummaryTextData items (an option flag, a label and optional nested Details),
 * passes each to GetPreOpSummaryText, and joins the returned strings in a fixed order. The
 * supports section also sorts each caregiver block under a Confirmed or UnConfirmed heading.
 * SendMAIDFax renders the page to a PDF, posts the file path and recipient as JSON to a gateway,
 * and only on a reply of "true" calls CreateDocumentFromFile to save a Document row and copy the
 * PDF into the patient's folder.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using AjaxControlToolkit;
using System.Web.Services;
using LanraZo.Web;
using log4net;
using System.Data.Entity.Validation;
using SecondOpinion.SOOEMRAPI;
using System.Text.RegularExpressions;
using System.Net.Http;
using Newtonsoft.Json;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the "Unsure" line first, then a Confirmed block, then an UnConfirmed block. Each
        /// of the four caregiver kinds (live-in, visiting, assisted living staff, other) is
        /// rendered on its own and lands in exactly one of the two blocks, chosen by that kind's
        /// confirmed flag.
        /// </summary>
        private string GetPreOpSupportsInPlace(PreOPQuestionnaire summaryData) {
            string output = "";
            // "Unsure" has no details and no confirmed flag, so it goes straight to output and
            // never sits under either heading.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.SupportUnsure,
                anOptionText = "Unsure"
            }
            );

            // These collect the rendered caregiver blocks. They stay empty when no block produced
            // text, which lets the headings at the end be skipped.
            string confirmed = "";
            string unconfirmed = "";
            
            // Holds the rendered text of one caregiver kind at a time and is overwritten before
            // each of the four routing checks, so it must be routed before the next assignment.
            string tempExtra = "";

            // A live-in caregiver block: the checkbox label, the "What tasks they will support
            // with" line passed as extraIndentText, and six task checkboxes as nested details.
            tempExtra = this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.SupportLiveInPerson,
                anOptionText = "My Live-in Spouse/Caregiver",
                extraIndentText = "What tasks they will support with",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithHygiene,
                        anOptionText = "Hygiene"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithMealPrep,
                        anOptionText = "Meal prep"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithHomeCare,
                        anOptionText = "Home care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithYardCare,
                        anOptionText = "Yard care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithPetCare,
                        anOptionText = "Pet care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportLiveInWithNecessaryErrands,
                        anOptionText = "Necessary errands"
                    }
                }
            }
            );

            // The flag is compared with true, so any value other than true, including an unset
            // value, sends the block to unconfirmed.
            if (summaryData.SupportLiveInConfirmedSupportYes == true) {
                // Every &emsp; already in the fragment is doubled and one more is prepended. An
                // item indented once by the helper ends up three deep, which nests it under the
                // Confirmed heading. An empty or null fragment adds nothing.
                confirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            } else {
                // Same indentation rule as the confirmed branch, applied to the unconfirmed text.
                unconfirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            }

            // The visiting caregiver block reuses the same six task labels. Its hygiene flag is
            // read from the property spelled SupportVisitingWithHygeine.
            tempExtra = this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.SupportVisiting,
                anOptionText = "Visiting Support/ Caregiver",
                extraIndentText = "What tasks they will support with",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithHygeine,
                        anOptionText = "Hygiene"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithMealPrep,
                        anOptionText = "Meal prep"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithHomeCare,
                        anOptionText = "Home care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithYardCare,
                        anOptionText = "Yard care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithPetCare,
                        anOptionText = "Pet care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportVisitingWithNecessaryErrands,
                        anOptionText = "Necessary errands"
                    }
                }
            }
            );
            // Routed by SupportVisitingConfirmedSupportYes, with the same indentation and empty
            // handling as the live-in block.
            if (summaryData.SupportVisitingConfirmedSupportYes == true) {
                confirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            } else {
                unconfirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            }

            // An assisted living staff block with the same six tasks, read from the
            // SupportAssistLivingFacilWith* flags.
            tempExtra = this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.SupportAssistLivingFacil,
                anOptionText = "Staff at an assisted living facility",
                extraIndentText = "What tasks they will support with",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithHygiene,
                        anOptionText = "Hygiene"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithMealPrep,
                        anOptionText = "Meal prep"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithHomeCare,
                        anOptionText = "Home care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithYardCare,
                        anOptionText = "Yard care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithPetCare,
                        anOptionText = "Pet care"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.SupportAssistLivingFacilWithNecessaryErrands,
                        anOptionText = "Necessary errands"
                    }
                }
            }
            );

            // Routed by SupportAssistLivingFacilConfirmedYes, the same way as the blocks above.
            if (summaryData.SupportAssistLivingFacilConfirmedYes == true) {
                confirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            } else {
                unconfirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            }

            // The "Other" plan has no task checkboxes. Its only detail is the free text the user
            // typed.
            tempExtra = this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.SupportOther,
                anOptionText = "Other supportive plans",
                extraIndentText = "What tasks they will support with",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // The detail counts as selected only when the text is non-empty, so a
                        // blank entry adds no empty line.
                        anOption = !String.IsNullOrEmpty(summaryData.SupportOtherDetails),
                        anOptionText = summaryData.SupportOtherDetails
                    }
                }
            }
            );
            // Routed by SupportOtherConfirmedYes. This is the last block to be placed before the
            // headings are added.
            if (summaryData.SupportOtherConfirmedYes == true) {
                confirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            } else {
                unconfirmed += !String.IsNullOrEmpty(tempExtra) ? "&emsp;" + tempExtra.Replace("&emsp;", "&emsp;&emsp;") : "";
            }

            // A heading and its <br/> are added only when at least one block went into that group,
            // so the summary never shows an empty heading.
            confirmed = (String.IsNullOrEmpty(confirmed) ? "" : "Confirmed:<br/>" + confirmed);
            unconfirmed = (String.IsNullOrEmpty(unconfirmed) ? "" : "UnConfirmed:<br/>" + unconfirmed);
            // For example, a patient who is not unsure and has one confirmed live-in caregiver
            // gets "Confirmed:<br/>" followed by that block, and no UnConfirmed part.
            output = output + confirmed + unconfirmed;
            return output;
        }

        /// <summary>
        /// Concatenates the selected residence types in a fixed order: apartment/condo, assisted
        /// living, house, other. More than one can appear if more than one flag is set.
        /// </summary>
        private string GetPreOpTypeOfResidence(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.LivingStructApartmentOrCondo,
                anOptionText = "Apartment/condo"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.LivingStructAssistLiving,
                anOptionText = "Assisted living facility"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.LivingStructHouse,
                anOptionText = "House"
            }
            );
            // "Other" carries the free-text description as its single detail.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.LivingStructOther,
                anOptionText = "Other",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // Blank details are treated as not selected, so only typed text is shown
                        // under "Other".
                        anOption = !String.IsNullOrEmpty(summaryData.LivingStructOtherDetails),
                        anOptionText = summaryData.LivingStructOtherDetails
                    }
                }
            }
            );
            return output;
        }

        /// <summary>
        /// Renders how the patient gets into the home. Only the stairs option has details: a step
        /// count and which railings are present.
        /// </summary>
        private string GetPreOpHowPatientsEnter(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.EnterStructRamp,
                anOptionText = "Ramp"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.EnterStructElevator,
                anOptionText = "Elevator"
            }
            );
            // The stairs details are passed in this order: count, both railings, right only, left
            // only, none. Each one is shown according to its own flag.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.EnterStructStairs,
                anOptionText = "Stairs",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // The stair count is a string. It is shown only when non-empty, and the
                        // text itself becomes the label, so "4" appears as a bare "4" line.
                        anOption = !String.IsNullOrEmpty(summaryData.EnterStructStairsCount),
                        anOptionText = summaryData.EnterStructStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.EnterStructStairsHaveRailingsYesBoth,
                        anOptionText = "Have railings on both sides"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.EnterStructStairsHaveRailingsYesOnlyRight,
                        anOptionText = "Have railings only on right side (perspective: going in)"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.EnterStructStairsHaveRailingsYesOnlyLeft,
                        anOptionText = "Have railings only on left side (perspective: going in)"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.EnterStructStairsHaveRailingsNo,
                        anOptionText = "Does NOT have railings"
                    }
                }
            }
            );
            return output;
        }

        /// <summary>
        /// Renders each level the patient must reach (basement, main, upper, other). Every level
        /// has the same five stair/railing choices, each labelled with that level's own stair
        /// count.
        /// </summary>
        private string GetPreOpLevelsToAccess(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.AccessLevelBasement,
                anOptionText = "Basement",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // "No stairs" takes no count. The other four labels append the count after
                        // the colon, so a basement count of 3 with railings on both sides gives
                        // "Have stairs, with railings on both sides: 3".
                        anOption = summaryData.AccessLevelBasementStairsNoRailingsNo,
                        anOptionText = "No stairs"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelBasementStairsYesRailingsNo,
                        anOptionText = "Have stairs, with no railings: " + summaryData.AccessLevelBasementStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelBasementStairsYesRailingsBoth,
                        anOptionText = "Have stairs, with railings on both sides: " + summaryData.AccessLevelBasementStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelBasementStairsYesRailingsLeft,
                        anOptionText = "Have stairs, with railings only on left side: " + summaryData.AccessLevelBasementStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelBasementStairsYesRailingsRight,
                        anOptionText = "Have stairs, with railings only on right side: " + summaryData.AccessLevelBasementStairsCount
                    }
                }
            }
            );
            // The main level mirrors the basement but reads the AccessLevelMain* flags and
            // AccessLevelMainStairsCount.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.AccessLevelMain,
                anOptionText = "Main level",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelMainStairsNoRailingsNo,
                        anOptionText = "No stairs"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelMainStairsYesRailingsNo,
                        anOptionText = "Have stairs, with no railings: " + summaryData.AccessLevelMainStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelMainStairsYesRailingsBoth,
                        anOptionText = "Have stairs, with railings on both sides: " + summaryData.AccessLevelMainStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelMainStairsYesRailingsLeft,
                        anOptionText = "Have stairs, with railings only on left side: " + summaryData.AccessLevelMainStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelMainStairsYesRailingsRight,
                        anOptionText = "Have stairs, with railings only on right side: " + summaryData.AccessLevelMainStairsCount
                    }
                }
            }
            );

            // The upper level mirrors the basement but reads the AccessLevelUpper* flags and
            // AccessLevelUpperStairsCount.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.AccessLevelUpper,
                anOptionText = "Upper level",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelUpperStairsNoRailingsNo,
                        anOptionText = "No stairs"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelUpperStairsYesRailingsNo,
                        anOptionText = "Have stairs, with no railings: " + summaryData.AccessLevelUpperStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelUpperStairsYesRailingsBoth,
                        anOptionText = "Have stairs, with railings on both sides: " + summaryData.AccessLevelUpperStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelUpperStairsYesRailingsLeft,
                        anOptionText = "Have stairs, with railings only on left side: " + summaryData.AccessLevelUpperStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelUpperStairsYesRailingsRight,
                        anOptionText = "Have stairs, with railings only on right side: " + summaryData.AccessLevelUpperStairsCount
                    }
                }
            }
            );

            // "Other" puts the typed description ahead of the stair choices, so the text names the
            // level before its stair details.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.AccessLevelOther,
                anOptionText = "Other",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // Typed text is shown only when non-empty, the same way as the other
                        // free-text details in this class.
                        anOption = !String.IsNullOrEmpty(summaryData.AccessLevelOtherDetails),
                        anOptionText = summaryData.AccessLevelOtherDetails
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelOtherStairsNoRailingsNo,
                        anOptionText = "No stairs"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelOtherStairsYesRailingsNo,
                        anOptionText = "Have stairs, with no railings: " + summaryData.AccessLevelOtherStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelOtherStairsYesRailingsBoth,
                        anOptionText = "Have stairs, with railings on both sides: " + summaryData.AccessLevelOtherStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelOtherStairsYesRailingsLeft,
                        anOptionText = "Have stairs, with railings only on left side: " + summaryData.AccessLevelOtherStairsCount
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.AccessLevelOtherStairsYesRailingsRight,
                        anOptionText = "Have stairs, with railings only on right side: " + summaryData.AccessLevelOtherStairsCount
                    }
                }
            }
            );
            return output;
        }

        /// <summary>
        /// Renders two fixed headings, aids owned but not used and aids in use, each listing the
        /// selected aids beneath it.
        /// </summary>
        private string GetPreOpMobilityAides(PreOPQuestionnaire summaryData) {
            string output = "";
            // anOption is hard-coded to true, so this heading is always passed as selected. Only
            // the nested aid flags vary.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = true,
                anOptionText = "Available, but not using",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // The first list reads the plain MobilityAid* flags. The second list reads
                        // their *Using counterparts.
                        anOption = summaryData.MobilityAidNone,
                        anOptionText = "None"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidCrutches,
                        anOptionText = "Crutches"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidCane,
                        anOptionText = "Cane"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidQuadProngCane,
                        anOptionText = "Quad/4 prong cane"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWheelChair,
                        anOptionText = "Wheel Chair"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWalkerNoWheels,
                        anOptionText = "Standard Walker (no wheels)"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWalker2Wheels,
                        anOptionText = "2 Wheeled Walker"
                    }
                }
            }
            );
            // The second heading is also always passed as selected, and it follows the first in
            // the output.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = true,
                anOptionText = "Available, and Using",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // This entry reads MobilityAidNone, the same flag used for "None" in the
                        // first list. Setting it therefore affects both lists.
                        anOption = summaryData.MobilityAidNone,
                        anOptionText = "None"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidCrutchesUsing,
                        anOptionText = "Crutches"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidCaneUsing,
                        anOptionText = "Cane"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidQuadProngCaneUsing,
                        anOptionText = "Quad/4 prong cane"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWheelChairUsing,
                        anOptionText = "Wheel Chair"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWalkerNoWheelsUsing,
                        anOptionText = "Standard Walker (no wheels)"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.MobilityAidWalker2WheelsUsing,
                        anOptionText = "2 Wheeled Walker"
                    }
                }
            }
            );
            return output;
        }

        /// <summary>
        /// Renders the bathing setup as four possible types in a fixed order: soaker tub, standard
        /// tub, walk-in shower, walk-in tub. Each type has its own door, curtain or seat details.
        /// </summary>
        private string GetPreOpTypeOfBath(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ShowerTypeJacuzziOrSoakerTub,
                anOptionText = "Jacuzzi/soaker tub"
            }
            );
            // A standard tub lists sliding door, curtains, or neither as details, each shown
            // according to its own flag.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ShowerTypeStandard,
                anOptionText = "Standard bathtub with shower",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeStandardSlidingDoorsYes,
                        anOptionText = "With sliding door"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeStandardCurtainsYes,
                        anOptionText = "With curtains"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeStandardNoCurtainsNoSlidingDoor,
                        anOptionText = "Without curtains, and without sliding doors"
                    }
                }
            }
            );
            // A walk-in shower combines the seat details with the enclosure details in one detail
            // list.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ShowerTypeWalkIn,
                anOptionText = "Walk-in shower stall",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // An empty height text becomes "not specified", so a selected seat with no
                        // height reads "With built-in seat with height: not specified".
                        anOption = summaryData.ShowerTypeWalkInBuiltInSeatYes,
                        anOptionText = "With built-in seat with height: " + (string.IsNullOrEmpty(summaryData.txtShowerTypeWalkInBuiltInSeatHeight) ? "not specified" : summaryData.txtShowerTypeWalkInBuiltInSeatHeight)
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeWalkInBuiltInSeatNo,
                        anOptionText = "Without built-in seat"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeWalkInShowerCurtainsYes,
                        anOptionText = "With curtains"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeWalkInShowerSlidingDoorsYes,
                        anOptionText = "With sliding door"
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone,
                        anOptionText = "Without curtains, and without sliding doors"
                    }
                }
            }
            );
            // A walk-in tub has only seat details, and the seat height is filled in the same way
            // as for the shower.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ShowerTypeWalkInTub,
                anOptionText = "Walk-in tub",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        // Reads the tub's own height field
                        // (txtShowerTypeWalkInTubBuiltInSeatHeight), not the shower's.
                        anOption = summaryData.ShowerTypeWalkInTubBuiltInSeatYes,
                        anOptionText = "With built-in seat with height: " + (string.IsNullOrEmpty(summaryData.txtShowerTypeWalkInTubBuiltInSeatHeight) ? "not specified" : summaryData.txtShowerTypeWalkInTubBuiltInSeatHeight)
                    },
                    new PreOpSummaryTextData() {
                        anOption = summaryData.ShowerTypeWalkInTubBuiltInSeatNo,
                        anOptionText = "Without built-in seat"
                    }
                }
            }
            );
            return output;
        }

        /// <summary>
        /// Concatenates nine toileting aid options with no nested details, in the listed order.
        /// </summary>
        private string GetPreOpTypeOfEquipForToileting(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidNone,
                anOptionText = "None"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidGrabBars,
                anOptionText = "Grab bars near toilet"
            }
            );
            // The label escapes its inch marks as \" so the quotes stay inside the C# string.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidComfortHeight,
                anOptionText = "Comfort height toilet (17\"-19\" in height)"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidRaisedToiletSeat,
                anOptionText = "Raised toilet seat"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidRaisedToiletSeatWithArms,
                anOptionText = "Raised toilet seat with arms"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidToiletFrame,
                anOptionText = "Toilet frame"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidCommodeChairOverToilet,
                anOptionText = "Commode chair (in use over toilet)"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidCommodeChairFreeStandWithWheels,
                anOptionText = "Commode chair with wheels (free standing with pail)"
            }
            );
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.ToiletingAidCommodeChairFreeStandWithOutWheels,
                anOptionText = "Commode chair without wheels (free standing with pail)"
            }
            );
            return output;
        }

        /// <summary>
        /// Renders who filled in the questionnaire: patient, partner with a name, or other with
        /// typed details.
        /// </summary>
        private string GetPreOpCompletedBy(PreOPQuestionnaire summaryData) {
            string output = "";
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.QCompletedByPatient,
                anOptionText = "Patient"
            }
            );
            // The partner's name is its only detail and is shown only when non-empty.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.QCompletedByPartner,
                anOptionText = "My Spouse/Partner/Coach",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption= !string.IsNullOrEmpty(summaryData.QCompletedByPartnerName),
                        anOptionText = summaryData.QCompletedByPartnerName
                    }
                }
            }
            );
            // "Other" shows its typed details the same way, only when non-empty.
            output += this.GetPreOpSummaryText(new PreOpSummaryTextData() {
                anOption = summaryData.QCompletedByOther,
                anOptionText = "Other",
                Details = new List<PreOpSummaryTextData>() {
                    new PreOpSummaryTextData() {
                        anOption = !string.IsNullOrEmpty(summaryData.QCompletedByOtherDetails),
                        anOptionText = summaryData.QCompletedByOtherDetails
                    }
                }
            }
            );
            return output;
        }
        /// <summary>
        /// A session-enabled web method: CurrentUser comes from the session. It returns true only
        /// after the PDF was generated, the gateway replied exactly "true", and the document record
        /// step ran.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool SendMAIDFax(MAIDSendFaxRequestClass request) {
            ILog log = MiteRenBus.Instance.Log;
            // Starts false, so a missing document id, a missing user, or a user id of 0 or less
            // returns false without any work.
            bool result = false;
            // default(int) is 0, so this requires a positive user id as well as a signed-in user.
            if (request.DocumentId > 0 && this.CurrentUser != null && this.CurrentUser.UserID > default(int)) {
                // Removing PathAndQuery from the absolute URI leaves the scheme, host and port
                // plus "/". The form path and query string are appended to that, so the page is
                // requested from the same server. The token from setToken is added so the page
                // request is tied to this user.
                string url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + "forms/MAIDForm.aspx?id=" + request.DocumentId + "&tabIndex=1&tn=Document_" + request.DocumentId + "&fax=1&token=" + SOOEMRAPI.SOOEMRAPI.setToken(this.CurrentUser.UserID);
                // All fax PDFs are written to a shared MAIDFax folder under the document path, and
                // this folder is also where old files are pruned.
                var outputDir = Path.Combine(this.Bus.GetDocumentPath(), "MAIDFax");
                if (!Directory.Exists(outputDir)) {
                    log.Info("Creating outputDir " + outputDir);
                    Directory.CreateDirectory(outputDir);
                    log.Info("Created outputDir");
                } else {
                    // Pruning runs only when the folder already existed. A freshly created folder
                    // has nothing to check.
                    var files = Directory.GetFiles(outputDir);
                    foreach(var f in files) {
                        var fi = new FileInfo(f);
                        // A file is removed once its last write time is more than two days old.
                        // For example, a file written three days ago has a time plus 2 days that
                        // is still before now, so it is deleted.
                        if (fi.LastWriteTime.AddDays(2) < DateTime.Now) {
                            // A file that cannot be deleted is left in place, and the loop goes on
                            // to the next file.
                            try {
                                File.Delete(f);
                            } catch(Exception) {
                            }
                        }
                        fi = null;
                    }
                }
                log.Info("DFCreator Init");
                PDFCreator pdfCreator = new PDFCreator();
                // The name has the form
                // <recipient>_<fax>_MAIDFaxFromDocId_<id>_D<MMddyyyy>T<HHmmss>.pdf. The time part
                // keeps repeated faxes of the same document apart.
                string pdfName = ToFileNamePart(request.RecipientName) + "_" + ToFileNamePart(request.RecipientFaxNumber) + "_MAIDFaxFromDocId_" + request.DocumentId + "_D" + DateTime.Now.ToString("MMddyyyy") + "T" + DateTime.Now.ToString("HHmmss") + ".pdf";
                var PDFLocation = Path.Combine(outputDir, pdfName);
                // The regex replaces everything after "token=" up to the next "&" with ***, so the
                // token is not written to the log.
                log.Info("Generating PDF for URL: " + Regex.Replace(url, "token=[^&]*", "token=***"));
                // The PDF is rendered from the page URL into PDFLocation. The flag that follows it
                // is passed as false.
                result = pdfCreator.GeneratePDFFromURL(url, PDFLocation, false);
                log.Info("Generated PDF result: " + result);
                if (result) {
                    log.Info("Queing fax");
                    // Reset so that a generated PDF alone does not count as success. Only a "true"
                    // reply from the gateway sets it again.
                    result = false;
                    // The credentials object from Bus also carries the gateway address and is
                    // reused as the request body, with the recipient and file path filled in
                    // below.
                    var rcCreds = this.Bus.GetRingCentralCredentials();
                    rcCreds.RecipientFaxNumber = request.RecipientFaxNumber;
                    rcCreds.RecipientName = request.RecipientName;
                    rcCreds.FileToSendPath = PDFLocation;
                    using (HttpClient httpClient = new HttpClient()) {
                        log.Info("Queing fax information gathered");
                        // The whole object, including the fields set above, is serialized to JSON
                        // and sent as an application/json body.
                        var json = JsonConvert.SerializeObject(rcCreds);
                        var content = new StringContent(json, Encoding.UTF8, "application/json");
                        // The call is asynchronous but is blocked on with .Result on the next
                        // line. A failed request therefore surfaces as an exception out of this
                        // method, not as a false result.
                        var result_ = httpClient.PostAsync(rcCreds.InteropGateway, content);
                        var text = result_.Result.Content.ReadAsStringAsync().Result;
                        log.Info("Result: " + text);
                        // The comparison is exact and case-sensitive, so only a body of exactly
                        // true with no quotes or whitespace counts as success.
                        if (text == "true") {
                            result = true;
                            // The faxed PDF is filed into the patient's documents only after the
                            // gateway accepts it. The method still returns true even if that
                            // filing step returns early.
                            this.CreateDocumentFromFile(PDFLocation, request.PatientId, request.ReferralId);
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Turns any value into text usable inside a file name by swapping each character that the
        /// platform forbids in file names for an underscore.
        /// </summary>
        private static string ToFileNamePart(object value) {
            // Convert.ToString returns an empty string for null, so a missing recipient name or
            // fax number leaves an empty part between the underscores.
            string text = Convert.ToString(value);
            char[] invalid = Path.GetInvalidFileNameChars();
            var sb = new StringBuilder(text.Length);
            foreach (char c in text) {
                // For example, a fax number "555/1234" becomes "555_1234" on Windows, where "/" is
                // invalid. Length is preserved because each character maps to exactly one
                // character.
                sb.Append(invalid.Contains(c) ? '_' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Stores a copy of the sent PDF as a Document. The Document is attached to the referral
        /// when one matches referralId, otherwise to the patient matching patientId. If neither a
        /// referral nor a patient is found, nothing is stored.
        /// </summary>
        private void CreateDocumentFromFile(string fileLocation, int patientId, int referralId) {
            // Captured by the lookup lambdas below.
            PatientReferralIds ids = new PatientReferralIds();
            ids.patientId = patientId;
            ids.referralId = referralId;
            // Every database lookup and the save happen inside this unit of work, and it is
            // disposed when the method leaves, including on the early return.
            using (UnitOfWorkScope uow = new UnitOfWorkScope()) {
                // If the PDF is not on disk, nothing is written to the database or copied.
                if (File.Exists(fileLocation)) {
                    var fileInfo = new FileInfo(fileLocation);
                    // The referral is checked first. A match makes it the owner and takes its
                    // patient, so patientId is not used in that case.
                    Referral referral = uow.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == ids.referralId);
                    Patient patient = null;
                    string docTypeId = "";
                    // Each branch uses its own fixed document type id: one when a referral matched
                    // and another when only the patient is used.
                    if (referral != null) {
                        docTypeId = "e79ebfe1-080e-4c94-b9e1-de242919cc82";
                        patient = referral.Patient;
                    } else {
                        // The fallback uses patientId only when no referral matched.
                        patient = uow.DbContext.Patients.FirstOrDefault(x => x.PatientID == ids.patientId);
                        docTypeId = "bccb038e-8dd2-431a-aaad-99e125e352dc";
                        // With no referral and no patient there is no owner or target folder, so
                        // the method returns without saving anything.
                        if (patient == null) {
                            return;
                        }
                    }
                    
                    // The patient's document folder is created if it does not exist, so the copy
                    // below has a destination.
                    var f = Bus.GetDocumentPathName(patient.PatientID, "");
                    if (!Directory.Exists(f)) {
                        Directory.CreateDirectory(f);
                    }
                    // CreateDocument receives the unit of work, the chosen type id, the referral
                    // (which may be null) and the patient.
                    Document doc = CreateDocument(uow, docTypeId, "", referral, patient);
                    // Description and FileName are both set to the PDF's file name, so the stored
                    // name matches the copied file.
                    doc.Description = doc.FileName = fileInfo.Name;
                    // The record is saved before the file is copied, so the copy runs only after
                    // SaveChanges succeeds.
                    uow.DbContext.SaveChanges();
                    // File.Copy without the overwrite flag throws if a file with this name is
                    // already in the patient folder.
                    File.Copy(fileLocation, Path.Combine(f, fileInfo.Name));
                    fileInfo = null;
                }
            }
        }
    }
}
