/*
 * Loads an image into a Sprite, preferring a copy cached under the persistent data path and
 * otherwise downloading imageURL + imageFile. The constructor tries the cache at once. Callers
 * then poll IsImageLoaded, which writes a finished download to the cache and reruns the same load
 * from disk.
 */
using UnityEngine;
using System.IO;

public class ImageLoader
{
    string imageFile;
    string imageURL;
    string filePrefix;

    WWW imagewww;

    public ImageLoader(string imageFile, string imageURL, string filePrefix="")
    {
        this.imageFile = imageFile;
        this.imageURL = imageURL;
        this.filePrefix = filePrefix;
        this.sprite = null;

        LoadHouseAdImageFromFileOrStartDownloadingFromServer();
    }

    private void LoadHouseAdImageFromFileOrStartDownloadingFromServer()
    {
        string file = GetFilePath();
        Debug.Log("file: " + file);
        //check if house ad is already saved
        if (File.Exists(file))
        {
            byte[] bytes = File.ReadAllBytes(file);

            // A cached file under 1000 bytes is not decoded; it is downloaded again instead.
            if (bytes.Length < 1000) //file broken, smaler than 1kb
            {
                imagewww = new WWW(imageURL + imageFile);
            }
            else
            {
                Texture2D texture = new Texture2D(2, 2);

                if (texture.LoadImage(bytes))
                {
                    this.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }
                else //delete bad file
                {
                    File.Delete(file);
                }

                
            }
        }
        else
        {
            imagewww = new WWW(imageURL + imageFile);
        }
    }

    private void LoadHouseAdImage()
    {
        string file = GetFilePath();

        //save image
        File.WriteAllBytes(file, imagewww.bytes);

        //Load Image from disk
        LoadHouseAdImageFromFileOrStartDownloadingFromServer();
    }

    string GetFilePath()
    {
        return Application.persistentDataPath + "/" + filePrefix + imageFile;
    }

    public Sprite sprite
    {
        get;
        set;
    }

    public bool IsImageLoaded()
    {
        if(null != sprite)
        {
            return true;
        }

        // After a download is saved and read back, a file that is still under 1000 bytes starts a
        // new request in imagewww, so further polling retries the download.
        if(null != imagewww && imagewww.isDone)
        {
            LoadHouseAdImage();
        }

        return null != sprite;
    }
}
