/*
 * A plain data holder for one picture's metadata, with every field kept as a string, including
 * sizes, dimensions and dates.
 */
using System;

public class PictrueData
{

    private  string id;
    private  string author;
    private  string userId;
    private  string url;
    private  string title;
    /// <summary>
    /// Width, height and the pixel sizes are strings, so callers must parse them before doing
    /// arithmetic.
    /// </summary>
    private  string width;
    private  string height;
    private  string category;
    private  string description;
    private  string createDate;
    private  string pixelWidth;
    private  string pixelHeight;
    private  string fileSize;
    private  string updataTime;
    private  string type;
    private  string authorlTime;
    private  string state;

    public string Id { get { return id; } set { id = value; } }
    public  string Author { get { return author; } set { author = value; } }
    public  string UserId { get { return userId; } set { userId = value; } }
    public  string Url { get { return url; } set { url = value; } }
    public  string Title { get { return title; } set { title = value; } }
    public  string Width { get { return width; } set { width = value; } }
    public  string Height { get { return height; } set { height = value; } }
    public  string Category { get { return category; } set { category = value; } }
    public  string Description { get { return description; } set { description = value; } }
    public  string CreateDate { get { return createDate; } set { createDate = value; } }
    public  string PixelWidth { get { return pixelWidth; } set { pixelWidth = value; } }
    public  string PixelHeight { get { return pixelHeight; } set { pixelHeight = value; } }
    public  string FileSize { get { return fileSize; } set { fileSize = value; } }
    public  string UpdataTime { get { return updataTime; } set { updataTime = value; } }
    public  string Type { get { return type; } set { type = value; } }
    public  string State { get { return state; } set { state = value; } }
}
