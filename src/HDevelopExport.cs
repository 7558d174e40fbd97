/*
 * Holds HALCON image objects and parameter tuples as private fields, each reached through a
 * get/set pair, and provides a procedure that finds image files on disk. The image-object setters
 * dispose whatever object the field held before storing the new one, so the class owns each object
 * it stores and a caller must not keep using a replaced one. The tuple setters only swap the
 * stored reference, with no cloning and no disposal. list_image_files builds a list of candidate
 * directories from the requested directory and HALCON's 'image_dir' search paths, then returns the
 * image files found in the first candidate that exists.
 */
using HalconDotNet;


public partial class HDevelopExport
{

    // Global variable of type 'HObject' exported.
    //

    //异形件检测背景(水平、垂直、多，全部)
    private HObject ho_StandH;
    /// <summary>
    /// Like the other image-object fields below, this starts out null until its setter is called,
    /// and each one has its own getter and setter.
    /// </summary>
    private HObject ho_StandDH;
    private HObject ho_StandLineH, ho_StandLineV, ho_StandDuo, ho_StandAll;
    private HObject ho_SetGrayImage;


    /// <summary>
    /// Returns the stored object itself, not a copy, so the caller shares it and it becomes
    /// disposed as soon as the matching setter stores a replacement.
    /// </summary>
    private HObject ExpGetGlobalVar_StandH()
    {
        return this.ho_StandH;
    }
    /// <summary>
    /// Replacing the object disposes the previous one first, which frees its HALCON memory; passing
    /// null disposes the old object and leaves the field empty.
    /// </summary>
    private void ExpSetGlobalVar_StandH(HObject obj)
    {
        // The null check is needed because every field starts as null, and Dispose cannot be
        // called on a null reference.
        if (this.ho_StandH != null)
            this.ho_StandH.Dispose();
        this.ho_StandH = obj;
    }
    private HObject ExpGetGlobalVar_StandDH()
    {
        return this.ho_StandDH;
    }
    private void ExpSetGlobalVar_StandDH(HObject obj)
    {
        if (this.ho_StandDH != null)
            this.ho_StandDH.Dispose();
        this.ho_StandDH = obj;
    }
    private HObject ExpGetGlobalVar_StandLineH()
    {
        return this.ho_StandLineH;
    }
    private void ExpSetGlobalVar_StandLineH(HObject obj)
    {
        if (this.ho_StandLineH != null)
            this.ho_StandLineH.Dispose();
        this.ho_StandLineH = obj;
    }
    private HObject ExpGetGlobalVar_StandLineV()
    {
        return this.ho_StandLineV;
    }
    /// <summary>
    /// Works like the other setters: dispose the old object, then keep the new one, so ownership of
    /// obj passes to this class.
    /// </summary>
    private void ExpSetGlobalVar_StandLineV(HObject obj)
    {
        if (this.ho_StandLineV != null)
            this.ho_StandLineV.Dispose();
        this.ho_StandLineV = obj;
    }
    private HObject ExpGetGlobalVar_StandDuo()
    {
        return this.ho_StandDuo;
    }
    private void ExpSetGlobalVar_StandDuo(HObject obj)
    {
        if (this.ho_StandDuo != null)
            this.ho_StandDuo.Dispose();
        this.ho_StandDuo = obj;
    }
    private HObject ExpGetGlobalVar_StandAll()
    {
        return this.ho_StandAll;
    }
    private void ExpSetGlobalVar_StandAll(HObject obj)
    {
        if (this.ho_StandAll != null)
            this.ho_StandAll.Dispose();
        this.ho_StandAll = obj;
    }
    private HObject ExpGetGlobalVar_SetGrayImage()
    {
        return this.ho_SetGrayImage;
    }
    /// <summary>
    /// Any caller still holding the previous gray image from the getter is left with a disposed
    /// object after this call.
    /// </summary>
    private void ExpSetGlobalVar_SetGrayImage(HObject obj)
    {
        if (this.ho_SetGrayImage != null)
            this.ho_SetGrayImage.Dispose();
        this.ho_SetGrayImage = obj;
    }


    // Global variable of type 'HTuple' exported.
    //

    //颜色参数
    private HTuple hv_ColorPa;

    /// <summary>
    /// hv_ColorPa and hv_ColorPar further down are two separate fields with separate accessors;
    /// setting one does not change the other.
    /// </summary>
    private HTuple ExpGetGlobalVar_ColorPa()
    {
        return this.hv_ColorPa;
    }
    /// <summary>
    /// Tuples are stored by reference without Clone, so a later in-place change the caller makes to
    /// the same HTuple through its indexer also shows up here.
    /// </summary>
    private void ExpSetGlobalVar_ColorPa(HTuple val)
    {

        this.hv_ColorPa = val;
    }


    //皮带参数
    private HTuple hv_BeltPar;

    private HTuple ExpGetGlobalVar_BeltPar()
    {
        return this.hv_BeltPar;
    }
    private void ExpSetGlobalVar_BeltPar(HTuple val)
    {

        // Nothing is disposed or checked here, and null is stored as given.
        this.hv_BeltPar = val;
    }

    //电阻值边缘参数
    private HTuple hv_EdgePar;

    private HTuple ExpGetGlobalVar_EdgePar()
    {
        return this.hv_EdgePar;
    }
    private void ExpSetGlobalVar_EdgePar(HTuple val)
    {

        this.hv_EdgePar = val;
    }

    //电阻值参数
    private HTuple hv_ChipPar;

    private HTuple ExpGetGlobalVar_ChipPar()
    {
        return this.hv_ChipPar;
    }
    private void ExpSetGlobalVar_ChipPar(HTuple val)
    {

        this.hv_ChipPar = val;
    }

    //漏铜参数
    private HTuple hv_DuanJngPar;

    private HTuple ExpGetGlobalVar_DuanJngPar()
    {
        return this.hv_DuanJngPar;
    }
    private void ExpSetGlobalVar_DuanJngPar(HTuple val)
    {

        this.hv_DuanJngPar = val;
    }

    //脏污参数
    private HTuple hv_ZangWuPar;

    private HTuple ExpGetGlobalVar_ZangWuPar()
    {
        return this.hv_ZangWuPar;
    }
    private void ExpSetGlobalVar_ZangWuPar(HTuple val)
    {

        this.hv_ZangWuPar = val;
    }

    //色差参数
    private HTuple hv_SeChaPar;

    private HTuple ExpGetGlobalVar_SeChaPar()
    {
        return this.hv_SeChaPar;
    }
    private void ExpSetGlobalVar_SeChaPar(HTuple val)
    {

        this.hv_SeChaPar = val;
    }

    //油斑参数
    private HTuple hv_YouBanPar;

    private HTuple ExpGetGlobalVar_YouBanPar()
    {
        return this.hv_YouBanPar;
    }
    private void ExpSetGlobalVar_YouBanPar(HTuple val)
    {

        this.hv_YouBanPar = val;
    }

    //划痕参数
    private HTuple hv_HuaHenPar;

    private HTuple ExpGetGlobalVar_HuaHenPar()
    {
        return this.hv_HuaHenPar;
    }
    private void ExpSetGlobalVar_HuaHenPar(HTuple val)
    {

        this.hv_HuaHenPar = val;
    }

    //卡电发白参数
    private HTuple hv_KaDianFaBaiPar;

    private HTuple ExpGetGlobalVar_KaDianFaBaiPar()
    {
        return this.hv_KaDianFaBaiPar;
    }
    private void ExpSetGlobalVar_KaDianFaBaiPar(HTuple val)
    {

        this.hv_KaDianFaBaiPar = val;
    }

    //卡电参数
    private HTuple hv_KaDianPar;

    private HTuple ExpGetGlobalVar_KaDianPar()
    {
        return this.hv_KaDianPar;
    }
    private void ExpSetGlobalVar_KaDianPar(HTuple val)
    {

        this.hv_KaDianPar = val;
    }

    //露金参数
    private HTuple hv_LouJPar;

    private HTuple ExpGetGlobalVar_LouJPar()
    {
        return this.hv_LouJPar;
    }
    private void ExpSetGlobalVar_LouJPar(HTuple val)
    {

        this.hv_LouJPar = val;
    }

    //粗山沿（水平）参数
    private HTuple hv_CuShanHPar;

    private HTuple ExpGetGlobalVar_CuShanHPar()
    {
        return this.hv_CuShanHPar;
    }
    private void ExpSetGlobalVar_CuShanHPar(HTuple val)
    {

        this.hv_CuShanHPar = val;
    }

    //粗山沿（垂直）参数
    private HTuple hv_CuShanVPar;

    private HTuple ExpGetGlobalVar_CuShanVPar()
    {
        return this.hv_CuShanVPar;
    }
    private void ExpSetGlobalVar_CuShanVPar(HTuple val)
    {

        this.hv_CuShanVPar = val;
    }

    //凸起参数
    private HTuple hv_JuCuPar;

    private HTuple ExpGetGlobalVar_JuCuPar()
    {
        return this.hv_JuCuPar;
    }
    private void ExpSetGlobalVar_JuCuPar(HTuple val)
    {

        this.hv_JuCuPar = val;
    }

    //段山沿参数
    private HTuple hv_DuanShanPar;

    private HTuple ExpGetGlobalVar_DuanShanPar()
    {
        return this.hv_DuanShanPar;
    }
    private void ExpSetGlobalVar_DuanShanPar(HTuple val)
    {

        this.hv_DuanShanPar = val;
    }

    //结点参数
    private HTuple hv_JieDianPar;

    private HTuple ExpGetGlobalVar_JieDianPar()
    {
        return this.hv_JieDianPar;
    }
    private void ExpSetGlobalVar_JieDianPar(HTuple val)
    {

        this.hv_JieDianPar = val;
    }

    //需印参数
    private HTuple hv_XuYinPar;

    private HTuple ExpGetGlobalVar_XuYinPar()
    {
        return this.hv_XuYinPar;
    }
    private void ExpSetGlobalVar_XuYinPar(HTuple val)
    {

        this.hv_XuYinPar = val;
    }

    //周印参数
    private HTuple hv_ZhouYinPar;

    private HTuple ExpGetGlobalVar_ZhouYinPar()
    {
        return this.hv_ZhouYinPar;
    }
    private void ExpSetGlobalVar_ZhouYinPar(HTuple val)
    {

        this.hv_ZhouYinPar = val;
    }

    //卡电版片参数
    private HTuple hv_KaDianBanPar;

    private HTuple ExpGetGlobalVar_KaDianBanPar()
    {
        return this.hv_KaDianBanPar;
    }
    private void ExpSetGlobalVar_KaDianBanPar(HTuple val)
    {

        this.hv_KaDianBanPar = val;
    }

    //标定参数
    private HTuple hv_ScalePar;

    private HTuple ExpGetGlobalVar_ScalePar()
    {
        return this.hv_ScalePar;
    }
    /// <summary>
    /// Unlike the image-object setters, replacing a tuple needs no cleanup, so the old value is
    /// simply dropped.
    /// </summary>
    private void ExpSetGlobalVar_ScalePar(HTuple val)
    {

        this.hv_ScalePar = val;
    }

    //标定次数
    private HTuple hv_ScaleParNum;

    private HTuple ExpGetGlobalVar_ScaleParNum()
    {
        return this.hv_ScaleParNum;
    }
    /// <summary>
    /// Stored as given with no check of its range or type.
    /// </summary>
    private void ExpSetGlobalVar_ScaleParNum(HTuple val)
    {

        this.hv_ScaleParNum = val;
    }

    //FPC特征点Row
    private HTuple hv_TupleR;

    private HTuple ExpGetGlobalVar_TupleR()
    {
        return this.hv_TupleR;
    }
    /// <summary>
    /// The row and column tuples are kept in separate fields with no check that they have the same
    /// length.
    /// </summary>
    private void ExpSetGlobalVar_TupleR(HTuple val)
    {

        this.hv_TupleR = val;
    }

    //FPC特征点Column
    private HTuple hv_TupleC;

    private HTuple ExpGetGlobalVar_TupleC()
    {
        return this.hv_TupleC;
    }
    private void ExpSetGlobalVar_TupleC(HTuple val)
    {

        this.hv_TupleC = val;
    }

    //总线程数
    private HTuple hv_MainPar;

    private HTuple ExpGetGlobalVar_MainPar()
    {
        return this.hv_MainPar;
    }
    private void ExpSetGlobalVar_MainPar(HTuple val)
    {

        this.hv_MainPar = val;
    }

    //行数参数
    private HTuple hv_RowL;

    private HTuple ExpGetGlobalVar_RowL()
    {
        return this.hv_RowL;
    }
    private void ExpSetGlobalVar_RowL(HTuple val)
    {

        this.hv_RowL = val;
    }

    //电阻阵列检测行数
    private HTuple hv_CheckerRows;

    private HTuple ExpGetGlobalVar_CheckerRows()
    {
        return this.hv_CheckerRows;
    }
    /// <summary>
    /// The row and column counts are stored independently and nothing here checks them against
    /// hv_CheckerValue.
    /// </summary>
    private void ExpSetGlobalVar_CheckerRows(HTuple val)
    {

        this.hv_CheckerRows = val;
    }

    //电阻阵列检测列数
    private HTuple hv_CheckerColumns;

    private HTuple ExpGetGlobalVar_CheckerColumns()
    {
        return this.hv_CheckerColumns;
    }
    private void ExpSetGlobalVar_CheckerColumns(HTuple val)
    {

        this.hv_CheckerColumns = val;
    }

    //电阻阵列结果
    private HTuple hv_CheckerValue;

    private HTuple ExpGetGlobalVar_CheckerValue()
    {
        return this.hv_CheckerValue;
    }
    private void ExpSetGlobalVar_CheckerValue(HTuple val)
    {

        this.hv_CheckerValue = val;
    }

    //点划缺陷大类
    private HTuple hv_defectType;

    private HTuple ExpGetGlobalVar_defectType()
    {
        return this.hv_defectType;
    }
    private void ExpSetGlobalVar_defectType(HTuple val)
    {

        this.hv_defectType = val;
    }

    //点划缺陷具体类型
    private HTuple hv_defectItemType;

    private HTuple ExpGetGlobalVar_defectItemType()
    {
        return this.hv_defectItemType;
    }
    private void ExpSetGlobalVar_defectItemType(HTuple val)
    {

        this.hv_defectItemType = val;
    }

    //暐度计的检测模式1：行检测，2：列检测
    private HTuple hv_mode;

    private HTuple ExpGetGlobalVar_mode()
    {
        return this.hv_mode;
    }
    /// <summary>
    /// The value is stored as given; nothing here limits it to the two modes named in the field's
    /// comment.
    /// </summary>
    private void ExpSetGlobalVar_mode(HTuple val)
    {

        this.hv_mode = val;
    }

    //overall parameter.based on different product,change different colorpar
    private HTuple hv_ColorPar;

    private HTuple ExpGetGlobalVar_ColorPar()
    {
        return this.hv_ColorPar;
    }
    private void ExpSetGlobalVar_ColorPar(HTuple val)
    {

        this.hv_ColorPar = val;
    }

    //横线缺陷参数 2019/8/21
    private HTuple hv_XianHenPar;

    private HTuple ExpGetGlobalVar_XianHenPar()
    {
        return this.hv_XianHenPar;
    }
    private void ExpSetGlobalVar_XianHenPar(HTuple val)
    {

        this.hv_XianHenPar = val;
    }

    //FPC接取参数 2019/8/21
    private HTuple hv_JieQuPar;

    private HTuple ExpGetGlobalVar_JieQuPar()
    {
        return this.hv_JieQuPar;
    }
    /// <summary>
    /// Same pattern as the other tuple setters: the reference is replaced and the caller keeps
    /// sharing the tuple.
    /// </summary>
    private void ExpSetGlobalVar_JieQuPar(HTuple val)
    {

        this.hv_JieQuPar = val;
    }

    // Procedures

    //Procedure : list_image_files

    public void list_image_files(HTuple hv_ImageDirectory, HTuple hv_Extensions, HTuple hv_Options,
        out HTuple hv_ImageFiles)
    {

        // Local control variables

        HTuple hv_ImageDirectories = null, hv_Directories = null;
        HTuple hv_OperatingSystem = null, hv_v = null;
        HTuple hv_Length = null, hv_HiddenBaseDirIndices = null;
        HTuple hv_FirstChars = new HTuple(), hv_FileExists = new HTuple();
        HTuple hv_AllFiles = new HTuple(), hv_I = null, hv_Index = new HTuple();
        HTuple hv_Files = new HTuple();

        // Both inputs are cloned so that the reassignments and indexer writes below act only on
        // local copies and never change the caller's tuples.
        hv_Extensions = hv_Extensions.Clone();
        hv_ImageDirectory = hv_ImageDirectory.Clone();

        // The output starts empty, so if no candidate directory exists the loop below never
        // returns early and the caller gets an empty tuple.
        hv_ImageFiles = new HTuple();
        //This procedure returns all files in a given directory
        //with a given extension.
        //
        //input parameters:
        //  - ImageDirectory,
        //      string with the name of the directory where to
        //      search for the image files
        //      例如:"D:/VisionProject/Source/Hbox3.0/Hgui/Setting/ScaleCheck" 
        //
        //  - Extensions, (default: ['ima','tif','tiff','gif','bmp','jpg','jpeg','jp2',
        //                           'jxr','png','pcx','ras','xwd','pbm','pnm','pgm','ppm'])
        //      string or vector of strings with extensions to search for,
        //      or 'default' to search for default image extensions.
        //
        //  - Options, (default: [])
        //      An option or tuple of options as used by list_files. Currently, the option 'recursive' is supported.
        //
        //output parameter:
        //  - ImageFiles: string tuple with the filenames (including their relative path)
        //
        if ((int)((new HTuple(new HTuple(hv_Extensions.TupleEqual(new HTuple()))).TupleOr(
            new HTuple(hv_Extensions.TupleEqual("")))).TupleOr(new HTuple(hv_Extensions.TupleEqual(
            "default")))) != 0)
        {
            //  All extensions that can be read by the function read_image.
            hv_Extensions = new HTuple();
            // This default list of 17 extensions, at indices 0 to 16, replaces the input whenever
            // Extensions is an empty tuple, an empty string or 'default'.
            hv_Extensions[0] = "ima";
            hv_Extensions[1] = "tif";
            hv_Extensions[2] = "tiff";
            hv_Extensions[3] = "gif";
            hv_Extensions[4] = "bmp";
            hv_Extensions[5] = "jpg";
            hv_Extensions[6] = "jpeg";
            hv_Extensions[7] = "jp2";
            hv_Extensions[8] = "jxr";
            hv_Extensions[9] = "png";
            hv_Extensions[10] = "pcx";
            hv_Extensions[11] = "ras";
            hv_Extensions[12] = "xwd";
            hv_Extensions[13] = "pbm";
            hv_Extensions[14] = "pnm";
            hv_Extensions[15] = "pgm";
            hv_Extensions[16] = "ppm";
        }
        // An empty directory name becomes ".", so the search then starts in the current working
        // directory.
        if ((int)(new HTuple(hv_ImageDirectory.TupleEqual(""))) != 0)
        {
            hv_ImageDirectory = ".";
        }

        // The 'image_dir' system setting can hold several search paths joined by a separator, and
        // each one is combined with ImageDirectory below.
        HOperatorSet.GetSystem("image_dir", out hv_Directories);
        HOperatorSet.GetSystem("operating_system", out hv_OperatingSystem);
        //The tuple ImageDirectories will contain all directories
        //in which we look for images
        if ((int)(new HTuple(((hv_OperatingSystem.TupleSubstr(0, 2))).TupleEqual(
            "Win"))) != 0)
        {
            // TupleSubstr(0, 2) takes the characters at positions 0 through 2, so this checks for
            // "Win"; on Windows paths are split at ";", and elsewhere at ":", because drive
            // letters use ":".
            hv_Directories = hv_Directories.TupleSplit(";");
        }
        else
        {
            hv_Directories = hv_Directories.TupleSplit(":");
        }
        // The directory as given is always the first candidate, so it is preferred over image_dir
        // entries; for example "images" with image_dir "C:/a;D:/b" gives ["images", "C:/a/images",
        // "D:/b/images"].
        hv_ImageDirectories = hv_ImageDirectory.Clone();
        for (hv_v = 0; (int)hv_v <= (int)((new HTuple(hv_Directories.TupleLength())) - 1); hv_v = (int)hv_v + 1)
        {
            hv_ImageDirectories = hv_ImageDirectories.TupleConcat(((hv_Directories.TupleSelect(
                hv_v)) + "/") + hv_ImageDirectory);
        }
        HOperatorSet.TupleStrlen(hv_ImageDirectories, out hv_Length);
        // One flag per candidate, all starting at 0; a flag set to 1 marks a path that begins with
        // a double slash, which needs special handling when paths are cleaned below.
        HOperatorSet.TupleGenConst(new HTuple(hv_Length.TupleLength()), 0, out hv_HiddenBaseDirIndices);
        if ((int)(new HTuple(((hv_OperatingSystem.TupleSubstr(0, 2))).TupleEqual(
            "Win"))) != 0)
        {
            //if the 'image_dir' parameter was not specified with a drive letter
            //you have to let continue file search with a double separator
            //e.g. get_system ('image_dir',Directories) | '/num/mvtec/hdevelop:'
            //     ImageDirectory := 'images'
            //     The tuple Directories will have the elements:
            //     '/num/mvtec/hdevelop/images' and '/num/mvtec/hdevelop//images'
            //
            //The following lines make sure that HiddenBaseDirIndices only
            //gets an entry if there is exactly a double separator
            //

            for (hv_v = 0; (int)hv_v <= (int)((new HTuple(hv_Length.TupleLength())) - 1); hv_v = (int)hv_v + 1)
            {
                // The length check makes sure the path has at least two characters before its
                // start is compared with the two-character string "//".
                if ((int)(new HTuple(((((hv_ImageDirectories.TupleSelect(hv_v))).TupleStrlen()
                    )).TupleGreater(1))) != 0)
                {
                    // TupleStrFirstN with position 1 keeps the characters at positions 0 and 1, so
                    // "//server/images" gives "//" and its flag is set.
                    HOperatorSet.TupleStrFirstN(hv_ImageDirectories.TupleSelect(hv_v), 1, out hv_FirstChars);
                    if ((int)(new HTuple(hv_FirstChars.TupleEqual("//"))) != 0)
                    {
                        hv_HiddenBaseDirIndices[hv_v] = 1;
                    }
                }
            }
        }

        // Candidates are tried in order, and the first one that exists is the only one searched.
        for (hv_I = 0; (int)hv_I <= (int)((new HTuple(hv_ImageDirectories.TupleLength())) - 1); hv_I = (int)hv_I + 1)
        {
            // FileExists is applied to a directory path here; a candidate that does not exist is
            // skipped without any error.
            HOperatorSet.FileExists(hv_ImageDirectories.TupleSelect(hv_I), out hv_FileExists);
            if ((int)(hv_FileExists) != 0)
            {
                //1. List all files in the directory
                HOperatorSet.ListFiles(hv_ImageDirectories.TupleSelect(hv_I), new HTuple(
                    "files").TupleConcat(hv_Options), out hv_AllFiles);
                // Resetting the output here means only files from this one directory are returned.
                hv_ImageFiles = new HTuple();
                for (hv_Index = 0; (int)hv_Index <= (int)((new HTuple(hv_Extensions.TupleLength())) - 1); hv_Index = (int)hv_Index + 1)
                {
                    //2. Select those files which have the right extension
                    HOperatorSet.TupleRegexpSelect(hv_AllFiles, (((HTuple)".*" + (hv_Extensions.TupleSelect(
                        hv_Index))) + "$").TupleConcat("ignore_case"), out hv_Files);
                    //3. Concat files of all extensions
                    hv_ImageFiles = hv_ImageFiles.TupleConcat(hv_Files);
                }
                //
                HOperatorSet.TupleRegexpReplace(hv_ImageFiles, new HTuple("\\\\").TupleConcat(
                    "replace_all"), "/", out hv_ImageFiles);
                // Backslashes were just turned into forward slashes; a path that began with a
                // double slash keeps its leading "//", while doubled separators elsewhere are
                // collapsed.
                if ((int)(hv_HiddenBaseDirIndices.TupleSelect(hv_I)) != 0)
                {
                    HOperatorSet.TupleRegexpReplace(hv_ImageFiles, new HTuple("//").TupleConcat(
                        "replace_all"), "/", out hv_ImageFiles);
                    // Collapsing every "//" also removes the leading one, so a single "/" is added
                    // back; for example "//srv/img//a.png" becomes "/srv/img/a.png" and then
                    // "//srv/img/a.png".
                    hv_ImageFiles = ((HTuple)"/") + hv_ImageFiles;
                }
                else
                {
                    // For ordinary paths every doubled separator is collapsed, so
                    // "C:/a//images/x.bmp" becomes "C:/a/images/x.bmp".
                    HOperatorSet.TupleRegexpReplace(hv_ImageFiles, new HTuple("//").TupleConcat(
                        "replace_all"), "/", out hv_ImageFiles);
                }
                // The method returns after the first existing directory even if no files in it
                // match, so later candidates are never searched.
                return;
            }
        }
    }

}
