// ToonShader: cel shading, each channel cut down to four levels.
sampler2D input : register(s0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    color.rgb = floor(color.rgb * 4) / 4;
    return color;
}
